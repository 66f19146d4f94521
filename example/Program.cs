// Does the host's part for tvMate here: starts the app's launcher activity as Android would, waits for the show
// database, types the first argument into the search field, prints the title and the rows, and taps the row that
// the second argument gives.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using tvMate;
using tvMate.Service;

// Exactly one type must be marked MainLauncher, or Single throws.
var launcher = typeof(Resource).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
var activity = (Activity)Activator.CreateInstance(launcher);
new Instrumentation().CallActivityOnCreate(activity, null);
// Gives the download OnCreate may start up to 30 seconds; search reads the database it writes.
SpinWait.SpinUntil(SearchDatabaseDownloader.IsDatabaseAvailable, TimeSpan.FromSeconds(30));

activity.FindViewById<EditText>(Resource.Id.search).Text = args[0];
Console.WriteLine(activity.Title);
var results = activity.FindViewById<RecyclerView>(Resource.Id.results);
for (var i = 0; i < results.ChildCount; i++)
{
	Console.WriteLine(i + ": " + results.GetChildAt(i).FindViewById<TextView>(Resource.Id.title).Text);
}
if (args.Length > 1)
{
	// The index printed above; a number outside the rows throws.
	results.GetChildAt(int.Parse(args[1])).PerformClick();
	Console.WriteLine(activity.Title);
}
