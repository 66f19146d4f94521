/*
 * Checks the saved-shows store. Adding must keep the list sorted by name and write it to the JSON
 * data file, and delete and undelete must change both the list and the file. Updates must be
 * saved, and poster and episode presence must follow their files. The constructor calls
 * ShowRepository.Init before each test, and SavedShows reads the file back with Json.NET to check
 * what was written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using tvMate.Model;
using tvMate.Search;
using tvMate.Storage;
using tvMate.Util;
using Xunit;

namespace tvMate.Tests
{
	public class ShowRepositoryTests
	{
		public ShowRepositoryTests()
		{
			ShowRepository.Init();
		}

		private static Show AddShow(string name)
		{
			var show = new Show { Name = name, TvMazeId = "1", TvRageId = "2", Id = Guid.NewGuid() };
			ShowRepository.Add(show);
			return show;
		}

		private static List<Show> SavedShows()
		{
			return JsonConvert.DeserializeObject<List<Show>>(File.ReadAllText(CacheHelper.GetDataFilePath()));
		}

		[Fact]
		public void AddKeepsMyShowsSortedAndSavesThem()
		{
			var zed = AddShow("Zed Added");
			var abe = AddShow("Abe Added");
			var myShows = ShowRepository.Instance.MyShows;
			Assert.True(myShows.IndexOf(abe) < myShows.IndexOf(zed));
			Assert.Same(zed, ShowRepository.Instance.GetByIndex(myShows.IndexOf(zed)));
			Assert.Contains(SavedShows(), s => s.Id == zed.Id && s.Name == "Zed Added");
			// Contains matches the name in any case but needs the same ids, so changing TvMazeId
			// from 1 to 9 is a miss.
			Assert.True(ShowRepository.Contains(new ShowSearchResult { Name = "zed ADDED", TvMazeId = "1", TvRageId = "2" }));
			Assert.False(ShowRepository.Contains(new ShowSearchResult { Name = "Zed Added", TvMazeId = "9", TvRageId = "2" }));
		}

		[Fact]
		public void DeleteThenUnDeleteBringsTheShowBack()
		{
			var show = AddShow("Deleted");
			ShowRepository.Delete(show);
			Assert.DoesNotContain(show, ShowRepository.Instance.MyShows);
			Assert.DoesNotContain(SavedShows(), s => s.Id == show.Id);
			ShowRepository.UnDelete();
			Assert.Contains(show, ShowRepository.Instance.MyShows);
			Assert.Contains(SavedShows(), s => s.Id == show.Id);
		}

		[Fact]
		public void UpdateShowSavesTheChange()
		{
			var show = AddShow("Updated");
			show.Episode = 7;
			ShowRepository.UpdateShow(show);
			Assert.Equal(7, SavedShows().Single(s => s.Id == show.Id).Episode);
		}

		[Fact]
		public void PosterAndEpisodesAreThereOnceTheirFilesAre()
		{
			// A fresh Guid gives paths that no file has used yet, so both checks start false.
			var show = new Show { Id = Guid.NewGuid() };
			Assert.False(ShowRepository.HasPoster(show) || ShowRepository.HasEpisodes(show));
			File.WriteAllText(ShowRepository.GetPosterFilePath(show), "");
			File.WriteAllText(ShowRepository.GetEpisodesFilePath(show), "");
			Assert.True(ShowRepository.HasPoster(show) && ShowRepository.HasEpisodes(show));
		}

		[Fact]
		public void ShowWritesItsEpisodeAndNextDate()
		{
			// Invariant culture fixes the month name in the printed date.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			var show = new Show();
			Assert.Equal(("-", ""), (show.ToEpisodeString(), show.GetNextEpisodeString()));
			show.Episode = 3;
			show.NextEpisodeDate = new DateTime(2026, 12, 11);
			Assert.Equal(("3", "11 Dec 2026"), (show.ToEpisodeString(), show.GetNextEpisodeString()));
		}
	}
}
