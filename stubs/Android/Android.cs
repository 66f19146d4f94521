// Stand-in for Android's Util, Content and Runtime on this machine, which has no Android: just the members that tvMate calls.
using System;

namespace Android.Util
{
	public static class Log
	{
		/// <summary>
		/// Writes to standard error here, not to logcat.
		/// </summary>
		public static void Info(string tag, string msg)
		{
			Console.Error.WriteLine("I/" + tag + ": " + msg);
		}

		public static void Debug(string tag, string msg)
		{
			Console.Error.WriteLine("D/" + tag + ": " + msg);
		}
	}
}

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public class ResourceDesignerAttribute : Attribute
	{
		public ResourceDesignerAttribute(string fullName)
		{
			FullName = fullName;
		}

		public string FullName { get; }

		public bool IsApplication { get; set; }
	}
}
