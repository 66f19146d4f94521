/*
 * Keeps the user's show list in a static singleton, loads it once from a JSON data file and
 * rewrites the whole file after each add, delete, restore or update. One shared lock guards list
 * changes and file access. It is re-entrant, so Add can call Serialize and UnDelete can call Add
 * while holding it. Init must run before the other members, because MyShows stays null until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Util;
using Newtonsoft.Json;
using tvMate.Model;
using tvMate.Search;
using tvMate.Util;

namespace tvMate.Storage
{
	public class ShowRepository
	{
		public List<Show> MyShows { get; private set; }

		public static ShowRepository Instance { get; private set; }

		private static Show _deletedShowHolder;

		static ShowRepository()
		{
			Instance = new ShowRepository
			{
				MyShows = null
			};
		}

		public Show GetByIndex(int index)
		{
			return MyShows[index];
		}

		public static void Init()
		{
			// Later Init calls keep the list already in memory.
			if (Instance.MyShows != null)
			{
				Log.Debug("repo", "We are already inited");
				return;
			}
			Deserialize();
        }

        static object _lock = new object();

		private static void Serialize()
		{
			lock (_lock)
			{
				var dataFile = CacheHelper.GetDataFilePath();
				var json = JsonConvert.SerializeObject(Instance.MyShows);
				File.WriteAllText(dataFile, json);
			}
		}

		private static void Deserialize()
		{
			lock (_lock)
			{
				var dataFile = CacheHelper.GetDataFilePath();
				try
				{
					var str = File.ReadAllText(dataFile);
					var result = JsonConvert.DeserializeObject<List<Show>>(str, new JsonSerializerSettings(){TypeNameHandling = TypeNameHandling.None});
					Instance.MyShows = result;
					Instance.MyShows.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.Ordinal));
				}
				catch (Exception)
				{
					// Any failure starts an empty list. This covers a missing file, bad JSON, or a
					// JSON null that makes Sort throw.
					Instance.MyShows = new List<Show>();
				}
			}
        }

		public static void Add(Show show)
		{
			lock (_lock)
			{
				Instance.MyShows.Add(show);
				Instance.MyShows.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCulture));
				Serialize();
			}
        }

        public static bool Contains(ShowSearchResult result)
		{
			lock (_lock)
			{
				// Counts as a duplicate when the name matches ignoring case and both ids are
				// equal.
				return Instance.MyShows.Any(x => string.Equals(x.Name, result.Name, StringComparison.InvariantCultureIgnoreCase)
				                                 && x.TvMazeId == result.TvMazeId && x.TvRageId == result.TvRageId);
			}
		}

		public static void UnDelete()
		{
			lock (_lock)
			{
				if (_deletedShowHolder != null)
				{
					Add(_deletedShowHolder);
					_deletedShowHolder = null;
				}
			}
        }

		public static void Delete(Show show)
		{
			lock (_lock)
			{

				// Only the most recently deleted show is kept for UnDelete; each Delete overwrites
				// it, with null when the id is not found.
				_deletedShowHolder = Instance.MyShows.FirstOrDefault(x => x.Id == show.Id);
				if (_deletedShowHolder != null)
				{
					Instance.MyShows.Remove(_deletedShowHolder);
					Serialize();
				}
			}
        }

		public static void UpdateShow(Show show)
		{
			lock (_lock)
            { 
				// Writes the whole list, so edits must already be on the object held in MyShows.
				Serialize();
            }
		}

        public static string GetPosterFilePath(Show show)
        {
	        // Files are keyed by the show's Guid, e.g. "<guid>.jpg" in the poster directory.
	        return Path.Combine(CacheHelper.GetPosterDirectory(), show.Id + ".jpg");
        }

        public static string GetEpisodesFilePath(Show show)
        {
	        return Path.Combine(CacheHelper.GetEpisodesDirectory(), show.Id + ".txt");
        }

        public static bool HasPoster(Show show)
        {
			return File.Exists(GetPosterFilePath(show));
        }

        public static bool HasEpisodes(Show show)
		{
	        return File.Exists(GetEpisodesFilePath(show));
        }
    }
}
