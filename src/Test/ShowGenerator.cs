/*
 * Builds random sample shows from the search database's 2016 matches, each with a new Guid, season
 * 1 and a name not used before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tvMate.Model;
using tvMate.Search;

namespace tvMate.Test
{
	public class ShowGenerator
	{
		static Random _random = new Random();

		public List<Show> ListShows()
		{
			return new List<Show> { };
		}

		public Show GetByIndex(int index)
		{
			return ListShows()[index];
		}

		public static List<Show> Generate(int count)
        {
			var shows = new List<Show>();
			var popularShows = SearchAllShows.ListAllShows();
			var distinctNames = popularShows.Select(s => s.Name).Distinct().Count();
			// Capping at the number of distinct names means the retry loop below can always find
			// an unused name; an empty list yields no shows.
			for (int j = 0; j < Math.Min(count, distinctNames); j++)
			{
				var randomShow = popularShows[_random.Next(0, popularShows.Count)];
				// Draws again until the name is not yet taken.
				while (shows.Any(s => s.Name == randomShow.Name))
				{
					randomShow = popularShows[_random.Next(0, popularShows.Count)];
				}
				var show = new Show
				{
					Name = randomShow.Name,
					Episode = 0,
					Season = 1,
					TvMazeId = randomShow.TvMazeId,
					TvRageId = randomShow.TvRageId,
					Id = Guid.NewGuid()
				};
				shows.Add(show);
            }
			return shows.OrderBy(x => x.Name).ToList();
        }
    }
}
