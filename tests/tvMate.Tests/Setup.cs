using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tvMate.Tests
{
	// The app keeps static state and paths: before any of its classes is touched, each run gets a data folder of its own
	// (CacheHelper follows XDG_DATA_HOME here) holding the sample database that stubs/epguides serves,
	// and the database's address is a free port on loopback, where only the tests that serve it listen.
	internal static class Setup
	{
		public static readonly string SampleDatabase = Path.Combine(AppContext.BaseDirectory, "allshows.txt");
		public static string ServerAddress;

		[ModuleInitializer]
		internal static void Init()
		{
			var folder = Directory.CreateTempSubdirectory("tvMate").FullName;
			// Must come before the first touch of CacheHelper, whose folder is fixed once.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
			File.Copy(SampleDatabase, Path.Combine(folder, "AllShows.txt"));
			// Port 0 lets the system pick a free port; it is released at once so HttpListener can
			// bind it later.
			var port = new TcpListener(IPAddress.Loopback, 0);
			port.Start();
			ServerAddress = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
			port.Stop();
			Environment.SetEnvironmentVariable("TVMATE_SEARCH_DATABASE_URL", ServerAddress + "common/allshows.txt");
		}
	}
}
