/*
 * Holds one tracked show: ids, name, progress counters and toolbar colour are saved as JSON, while
 * the next-episode date and poster bitmap are runtime-only and left out of serialization.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Newtonsoft.Json;

namespace tvMate.Model
{
	public class Show
	{
		public string TvMazeId { get; set; }
		public string TvRageId { get; set; }
		public string Name { get; set; }
		public string CountryCode { get; set; }
		public int Season { get; set; }
		public int Episode { get; set; } = 0;

		public string ToEpisodeString()
		{
			return Episode > 0 ? Episode.ToString() : "-";
		}

		public Guid Id { get; set; }

		public int? ToolbarColor { get; set; }

		[JsonIgnore]
        public DateTime? NextEpisodeDate { get; set; }

		[JsonIgnore]
        public Bitmap PosterBitmap { get; set; }
        
        public string GetNextEpisodeString()
        {
	        if (!NextEpisodeDate.HasValue)
	        {
		        return "";
	        }
	        // Drops the weekday and shortens the month, so "dddd, MMMM d, yyyy" becomes "MMM d,
	        // yyyy" once leading commas and spaces are trimmed.
	        var pattern = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("MMMM", "MMM").Trim(',', ' ');
	        return NextEpisodeDate.Value.ToString(pattern);
        }
	}
}
