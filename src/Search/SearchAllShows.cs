/*
 * Searches a cached CSV show list by requiring each search word somewhere in a raw line, then
 * splits matching lines into fields and sorts the results by name and network. File lines load
 * lazily into a static list that later searches reuse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Util;
using tvMate.Util;

namespace tvMate.Search
{
	public class SearchAllShows
	{
		private static List<string> _allShowData;
		
		public static List<ShowSearchResult> Search(string searchText)
		{
			if (string.IsNullOrWhiteSpace(searchText))
			{
				return Enumerable.Empty<ShowSearchResult>().ToList();
			}

			return SearchShows(searchText);
		}

		public static List<ShowSearchResult> ListAllShows()
		{
            // Returns every line that contains the text 2016 anywhere.
            return SearchShows("2016");
        }

		private static List<ShowSearchResult> SearchShows(string searchText)
		{
			// Reloads whenever the list is empty, so a search made before the database file exists
			// reads it again next time.
			if (_allShowData == null || !_allShowData.Any())
			{
				_allShowData = GetShowsFromDatabase();
			}
			var searchWords = searchText.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
			// Case-insensitive substring test on the whole line, so a word may match any column;
			// "star trek" needs both words present.
			var matchingShows = _allShowData.AsParallel()
				.Where(x => searchWords.All(w => x.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
			var results = Parse(matchingShows).OrderBy(x => x.Name).ThenBy(x => x.Network).ToList();
			return results;
		}

		private static IEnumerable<ShowSearchResult> Parse(IEnumerable<string> matchingShows)
        {
			var records = ReadRecords(matchingShows);
			var result = new List<ShowSearchResult>();
			foreach (var r in records)
			{
				// Fields up to index 9 are read, so shorter records are skipped.
				if (r.Length < 10)
				{
					continue;
				}
				result.Add(new ShowSearchResult { Name = r[0], TvRageId = r[2], TvMazeId = r[3], Network = r[8], Country = r[9] });
			}
			return result;

		}

        private static List<string> GetShowsFromDatabase()
		{
			var showFile = Path.Combine(CacheHelper.CacheDirectory, "AllShows.txt");
			if (!File.Exists(showFile))
            {
				return Enumerable.Empty<string>().ToList();
			}

			var lines = File.ReadAllLines(showFile);
			// Skips the header line.
			return lines.Skip(1).ToList();
		}

		private static IEnumerable<string[]> ReadRecords(IEnumerable<string> lines)
		{
			foreach (var l in lines)
            {
	                // Quoted fields, which may contain commas, match between their quotes;
	                // unquoted fields match as comma-free runs between commas or line ends.
	                var pattern = new Regex("((?<=\\\")[^\\\"]*(?=\\\"(,|$)+)|(?<=,|^)[^,\\\"]*(?=,|$))", RegexOptions.Compiled);
	                if (pattern.IsMatch(l))
	                {
						yield return pattern.Matches(l).Select(match => match.Value.TrimStart(',').Trim()).ToArray();
	                }
            }
		}
	}
}
