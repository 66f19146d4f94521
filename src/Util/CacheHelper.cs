/*
 * Gives the app's file locations under the local application data folder: the saved shows file and
 * the poster and episode folders, the latter two created on each call if missing.
 */
using System;
using System.IO;

namespace tvMate.Util
{
	public static class CacheHelper
	{
		public static string CacheDirectory { get; } = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);

		public static string GetDataFilePath()
		{
			return Path.Combine(CacheDirectory, "MyShows.json");
		}

		public static string GetPosterDirectory()
		{
			return Directory.CreateDirectory(Path.Combine(CacheDirectory, "Posters")).FullName;
		}

		public static string GetEpisodesDirectory()
		{
			return Directory.CreateDirectory(Path.Combine(CacheDirectory, "Episodes")).FullName;
		}
	}
}
