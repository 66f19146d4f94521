/*
 * Plain record of one parsed search-database row shown in search results.
 */
namespace tvMate.Search
{
	public class ShowSearchResult
	{
		public string Name { get; set; }
		public string Network { get; set; }
		public string Country { get; set; }
		public string TvMazeId { get; set; }
		public string TvRageId { get; set; }
	}
}
