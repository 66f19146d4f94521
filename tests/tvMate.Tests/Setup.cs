using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tvMate.Tests
{
	// The app keeps static state and paths: before any of its classes is touched, each run gets a data folder of its own
	// (CacheHelper follows XDG_DATA_HOME here) holding the sample database that stubs/epguides serves.
	internal static class Setup
	{
		public static readonly string SampleDatabase = Path.Combine(AppContext.BaseDirectory, "allshows.txt");

		[ModuleInitializer]
		internal static void Init()
		{
			var folder = Directory.CreateTempSubdirectory("tvMate").FullName;
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
			File.Copy(SampleDatabase, Path.Combine(folder, "AllShows.txt"));
		}
	}
}
