/*
 * Keeps a local copy of the show search database current by downloading it to a temp file and then
 * moving that over the real file. Init checks in a background task and downloads when the file is
 * missing or more than two weeks old. DownloadDatabaseAsync offers a download with progress
 * reporting.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.Util;
using tvMate.Util;

namespace tvMate.Service
{
	public class SearchDatabaseDownloader
	{

		private static string _showSearchDatabaseFile;
		private static string _showSearchDatabaseTempFile;
		private static string _showSearchDatabaseUrl;
		private static object _lock = new object();

		static SearchDatabaseDownloader()
		{
			_showSearchDatabaseFile = Path.Combine(CacheHelper.CacheDirectory, "AllShows.txt");
			_showSearchDatabaseTempFile = Path.Combine(CacheHelper.CacheDirectory, "temp_AllShows.txt");
			// An environment variable overrides the default source URL.
			_showSearchDatabaseUrl = Environment.GetEnvironmentVariable("TVMATE_SEARCH_DATABASE_URL") ?? "http://epguides.com/common/allshows.txt";
		}

		public static void Init()
		{
			Task.Run(() => new SearchDatabaseDownloader().InitInternal());
		}

		public static bool IsDatabaseAvailable()
		{
			return File.Exists(_showSearchDatabaseFile);
		}

		private void InitInternal()
		{
			// Serializes concurrent Init checks so two tasks cannot download at the same time.
			lock (_lock)
            {
                if (!File.Exists(_showSearchDatabaseFile))
                {
                    Log.Info("downloader", "no search database, downloading..");
                    DownloadDatabase();
                }
                else
                {
                    var info = new FileInfo(_showSearchDatabaseFile);
                    // Goes by creation time: a file created 15 days ago is stale, one created 13
                    // days ago is kept.
                    if (info.CreationTimeUtc <= DateTime.UtcNow.AddDays(-14))
                    {
                        Log.Info("downloader", "search database stale, downloading..");
                        DownloadDatabase();
                    }
                    else
                    {
                        Log.Info("downloader", "search database uptodate, nothing to do!");
                    }
                }
            }
        }

		public static void DownloadDatabaseAsync(Action<int> updateProgress, Action<Exception> downloadComplete)
		{
			using (var client = new WebClient())
			{
				Log.Info("downloader", "search database download started");
				// WebClient's progress percentage is passed straight to the caller.
				client.DownloadProgressChanged += (sender, args) => updateProgress(args.ProgressPercentage);
				client.DownloadFileCompleted += (sender, args) =>
				{
					// On error the move is skipped and the old database stays; the error, null on
					// success, still reaches the callback.
					if (args.Error == null)
					{
						// Replacing only from a non-empty temp file keeps an existing database
						// from being swapped for an empty download.
						if (File.Exists(_showSearchDatabaseTempFile) && new FileInfo(_showSearchDatabaseTempFile).Length > 0)
						{
							if (File.Exists(_showSearchDatabaseFile))
							{
								File.Delete(_showSearchDatabaseFile);
							}
							File.Move(_showSearchDatabaseTempFile, _showSearchDatabaseFile);
						}
					}
					downloadComplete(args.Error);
				};
				client.DownloadFileAsync(new Uri(_showSearchDatabaseUrl), _showSearchDatabaseTempFile);
			}
		}

		public void DownloadDatabase()
		{
			using (var client = new WebClient())
			{
				Log.Info("downloader", "search database download started");
				try
                {
					client.DownloadFile(new Uri(_showSearchDatabaseUrl), _showSearchDatabaseTempFile);
					Log.Info("downloader", "search database download finished");
					
					if (File.Exists(_showSearchDatabaseTempFile) && new FileInfo(_showSearchDatabaseTempFile).Length > 0)
					{
						if (File.Exists(_showSearchDatabaseFile))
						{
							File.Delete(_showSearchDatabaseFile);
						}
						File.Move(_showSearchDatabaseTempFile, _showSearchDatabaseFile);
					}
					Log.Info("downloader", "search database download finished and ready!");
				}
				catch (Exception E)
                {
					// Failures are logged and swallowed, so Init's background task ends normally
					// and any old file remains.
					Log.Info("downloader", "unable to download " + E.Message);
				}
			}
		}
	}
}
