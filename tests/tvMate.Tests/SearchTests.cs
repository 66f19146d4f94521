/*
 * Checks show search against the sample database, along with the listing of all shows, the show
 * generator and the result adaptor. Search must match every query word in any case, sort by name,
 * keep a quoted name with a comma whole, and give nothing for a blank query. The adaptor test also
 * checks that a row with no network or country shows the bare name, that a tap hands on the very
 * result object, and that Clear empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using tvMate.Search;
using tvMate.Test;
using Xunit;

namespace tvMate.Tests
{
	public class SearchTests
	{
		[Fact]
		public void SearchFindsEveryWordInAnyCaseSortedByNameAndSkipsShortLines()
		{
			var results = SearchAllShows.Search("BAD");
			Assert.Equal(new[] { "Bad Robots E4 UK", "Breaking Bad AMC US" }, results.Select(r => r.Name + " " + r.Network + " " + r.Country));
			var show = Assert.Single(SearchAllShows.Search("bad BREAKING"));
			Assert.Equal(("169", "18164"), (show.TvMazeId, show.TvRageId));
			Assert.Empty(SearchAllShows.Search(" "));
		}

		[Fact]
		public void QuotedTitleWithACommaStaysWhole()
		{
			var show = Assert.Single(SearchAllShows.Search("death love"));
			Assert.Equal(("Love, Death & Robots", "Netflix", "US"), (show.Name, show.Network, show.Country));
		}

		[Fact]
		public async Task GenerateGivesDifferentShowsStartedIn2016()
		{
			var names = SearchAllShows.ListAllShows().Select(s => s.Name).ToList();
			Assert.Equal(new[] { "Designated Survivor", "Fleabag", "Stranger Things", "The Crown", "This Is Us" }, names);
			var generated = Task.Run(() => ShowGenerator.Generate(names.Count));
			// WhenAny with a ten-second delay fails the test, rather than letting it hang, if
			// Generate never returns.
			Assert.Same(generated, await Task.WhenAny(generated, Task.Delay(TimeSpan.FromSeconds(10))));
			Assert.Equal(names, (await generated).Select(s => s.Name));
		}

		[Fact]
		public void AdaptorShowsARowPerResultAndHandsTheTappedOneOn()
		{
			var results = SearchAllShows.Search("bad");
			results.Add(new ShowSearchResult { Name = "No Network" });
			ShowSearchResult picked = null;
			var adaptor = new SearchResultAdaptor(results, r => picked = r);
			var list = new RecyclerView(null);
			list.SetAdapter(adaptor);
			var rows = Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(Resource.Id.title).Text);
			Assert.Equal(new[] { "Bad Robots (E4 UK)", "Breaking Bad (AMC US)", "No Network" }, rows);
			var breakingBad = results[1];
			list.GetChildAt(1).PerformClick();
			Assert.Same(breakingBad, picked);
			adaptor.Clear();
			Assert.Equal(0, list.ChildCount);
		}
	}
}
