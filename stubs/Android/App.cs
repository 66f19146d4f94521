// Stand-in for Android.App and Android.OS on this machine, which has no Android: just what tvMate's activity and its host call.
using System;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }

		public bool MainLauncher { get; set; }
	}

	public class Activity : Context
	{
		private View _content;

		public Activity()
		{
			Title = GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
		}

		public string Title { get; set; }

		protected internal virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public void SetContentView(int layoutResID)
		{
			_content = LayoutInflater.From(this).Inflate(layoutResID, null, false);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return _content.FindViewById<T>(id);
		}

		// There is no looper here: the action runs at once, on the calling thread.
		public void RunOnUiThread(Action action)
		{
			action();
		}
	}

	public class Instrumentation : Java.Lang.Object
	{
		public void CallActivityOnCreate(Activity activity, Bundle icicle)
		{
			activity.OnCreate(icicle);
		}
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
	}
}
