// Stand-in for Android.App and Android.OS on this machine, which has no Android: just what tvMate's activity and its host call.
using System;
using System.Reflection;
using System.Threading;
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
		// Android runs OnCreate on its main thread, whose SynchronizationContext keeps what is posted to it (a download's
		// progress and completion) in order; here what OnCreate's work posts runs at once, in order, where it is posted.
		public void CallActivityOnCreate(Activity activity, Bundle icicle)
		{
			var previous = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(new InOrderContext());
			activity.OnCreate(icicle);
			SynchronizationContext.SetSynchronizationContext(previous);
		}

		private sealed class InOrderContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state)
			{
				d(state);
			}
		}
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
	}
}
