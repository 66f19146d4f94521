/*
 * Holds a result row's title view and reports each tap on the row to the listener as the holder's
 * adapter position at the moment of the tap.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace tvMate.ShowList
{
	public class SearchResultViewHolder : RecyclerView.ViewHolder
	{
		public TextView Title { get; private set; }

		public SearchResultViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			Title = itemView.FindViewById<TextView>(Resource.Id.title);
			itemView.Click += (sender, e) => listener(AdapterPosition);
		}
	}
}
