/*
 * Checks that the show database is downloaded from a local HTTP server when it is missing, that
 * progress and completion are reported, and that a failed download leaves no database. Each test
 * starts with the database deleted, and Dispose stops the server and puts the sample copy back, so
 * other test classes still find one. Tests that need a download call Serve, which answers requests
 * at Setup's address with the sample file.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using tvMate.Search;
using tvMate.Service;
using tvMate.Util;
using Xunit;

namespace tvMate.Tests
{
	public class DownloaderTests : IDisposable
	{
		private static readonly string Database = Path.Combine(CacheHelper.CacheDirectory, "AllShows.txt");
		private readonly HttpListener _server = new HttpListener();

		public DownloaderTests()
		{
			File.Delete(Database);
		}

		public void Dispose()
		{
			_server.Close();
			if (!File.Exists(Database))
			{
				File.Copy(Setup.SampleDatabase, Database);
			}
		}

		// Serves the sample database at the app's address, as stubs/epguides does.
		private void Serve()
		{
			_server.Prefixes.Add(Setup.ServerAddress);
			_server.Start();
			// Requests are answered on a pool thread until Close stops the listener, and the path
			// asked for is not checked.
			Task.Run(async () =>
			{
				while (_server.IsListening)
				{
					var context = await _server.GetContextAsync();
					var bytes = File.ReadAllBytes(Setup.SampleDatabase);
					context.Response.ContentLength64 = bytes.Length;
					context.Response.OutputStream.Write(bytes);
					context.Response.Close();
				}
			});
		}

		[Fact]
		public void InitDownloadsAMissingDatabaseThatSearchThenReads()
		{
			Serve();
			SearchDatabaseDownloader.Init();
			Assert.True(SpinWait.SpinUntil(SearchDatabaseDownloader.IsDatabaseAvailable, TimeSpan.FromSeconds(10)));
			Assert.Equal("Fleabag", Assert.Single(SearchAllShows.Search("fleabag")).Name);
		}

		[Fact]
		public async Task DownloadDatabaseAsyncReportsProgressThenCompletes()
		{
			Serve();
			var progress = new ConcurrentQueue<int>();
			var complete = new TaskCompletionSource<Exception>();
			SearchDatabaseDownloader.DownloadDatabaseAsync(progress.Enqueue, complete.SetResult);
			Assert.Null(await complete.Task.WaitAsync(TimeSpan.FromSeconds(10)));
			Assert.Equal(100, progress.Max());
			Assert.Equal(File.ReadAllText(Setup.SampleDatabase), File.ReadAllText(Database));
		}

		[Fact]
		public async Task WithNoServerTheDownloadsFailWithoutADatabase()
		{
			// Without Serve nothing listens at the address, so both the blocking and the async
			// download must fail.
			new SearchDatabaseDownloader().DownloadDatabase();
			Assert.False(SearchDatabaseDownloader.IsDatabaseAvailable());
			var complete = new TaskCompletionSource<Exception>();
			SearchDatabaseDownloader.DownloadDatabaseAsync(p => { }, complete.SetResult);
			Assert.NotNull(await complete.Task.WaitAsync(TimeSpan.FromSeconds(10)));
			Assert.False(SearchDatabaseDownloader.IsDatabaseAvailable());
		}
	}
}
