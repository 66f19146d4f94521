/*
 * Searches the show database as the user types and saves a tapped result to my shows, reporting
 * each outcome in the activity title. Every change of the search text gives the list a new adaptor
 * over SearchAllShows.Search for that text, with OnShowPicked as its tap handler. OnCreate then
 * loads the saved shows and opens the database, or first downloads it with its progress and
 * outcome shown in the title.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using tvMate.Model;
using tvMate.Service;
using tvMate.Storage;

namespace tvMate.Search
{
	[Activity(Label = "tvMate", MainLauncher = true)]
	public class SearchActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.activity_search);
			var search = FindViewById<EditText>(Resource.Id.search);
			var results = FindViewById<RecyclerView>(Resource.Id.results);
			search.TextChanged += (sender, e) => results.SetAdapter(new SearchResultAdaptor(SearchAllShows.Search(search.Text), OnShowPicked));

			ShowRepository.Init();
			if (SearchDatabaseDownloader.IsDatabaseAvailable())
			{
				SearchDatabaseDownloader.Init();
			}
			else
			{
				SearchDatabaseDownloader.DownloadDatabaseAsync(
					progress => RunOnUiThread(() => Title = "Downloading shows " + progress + "%"),
					error => RunOnUiThread(() => Title = error == null ? "Shows ready" : "Download failed: " + error.Message));
			}
		}

		private void OnShowPicked(ShowSearchResult result)
		{
			// A result that is already saved only changes the title, so repeated taps on one row
			// add it once.
			if (ShowRepository.Contains(result))
			{
				Title = result.Name + " is already in my shows";
				return;
			}
			ShowRepository.Add(new Show { Id = Guid.NewGuid(), Name = result.Name, TvMazeId = result.TvMazeId, TvRageId = result.TvRageId, CountryCode = result.Country });
			Title = result.Name + " added to my shows";
		}
	}
}
