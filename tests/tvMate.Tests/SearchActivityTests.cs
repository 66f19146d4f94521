/*
 * Drives the search screen through Instrumentation, as Android would. It types a query, checks the
 * single matching row, and taps that row twice to see the show saved once with the result's ids
 * and country.
 */
using Android.App;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using tvMate.Search;
using tvMate.Storage;
using Xunit;

namespace tvMate.Tests
{
	public class SearchActivityTests
	{
		[Fact]
		public void TypingShowsTheMatchingRowsAndTappingOneAddsItOnce()
		{
			var activity = new SearchActivity();
			new Instrumentation().CallActivityOnCreate(activity, null);
			// The words match in any order and case, so this finds Stranger Things.
			activity.FindViewById<EditText>(Resource.Id.search).Text = "things STRANGER";
			var results = activity.FindViewById<RecyclerView>(Resource.Id.results);
			Assert.Equal(1, results.ChildCount);
			Assert.Equal("Stranger Things (Netflix US)", results.GetChildAt(0).FindViewById<TextView>(Resource.Id.title).Text);
			results.GetChildAt(0).PerformClick();
			Assert.Equal("Stranger Things added to my shows", activity.Title);
			results.GetChildAt(0).PerformClick();
			Assert.Equal("Stranger Things is already in my shows", activity.Title);
			var show = Assert.Single(ShowRepository.Instance.MyShows, s => s.Name == "Stranger Things");
			Assert.Equal(("2993", "48493", "US"), (show.TvMazeId, show.TvRageId, show.CountryCode));
		}
	}
}
