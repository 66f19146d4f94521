/*
 * Binds a list of search results to RecyclerView rows and reports the result of a tapped row
 * through the callback passed to the constructor.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using tvMate.ShowList;

namespace tvMate.Search
{
	public class SearchResultAdaptor : RecyclerView.Adapter
	{
		private readonly List<ShowSearchResult> _results;
		private readonly Action<ShowSearchResult> _selectCallback;

		public SearchResultAdaptor(List<ShowSearchResult> results, Action<ShowSearchResult> selectCallback)
		{
			_results = results;
			_selectCallback = selectCallback;
        }

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var showViewHolder = (SearchResultViewHolder)holder;
            // The bare name appears only when both are null; if just one is null it concatenates
            // as empty, e.g. "Name ( US)".
            if (_results[position].Country == null && _results[position].Network == null)
            {
				showViewHolder.Title.Text = _results[position].Name;
            }
            else
			{
				showViewHolder.Title.Text = _results[position].Name + " (" + _results[position].Network + " " + _results[position].Country + ")";
            }
		}

        void OnClickWrapper(int position)
        {
	        _selectCallback(_results[position]);
        }

		public void Clear()
		{
			// Clears the caller's own list, because the adapter keeps the reference it was given.
			_results.Clear();
			NotifyDataSetChanged();
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// Each row holder gets OnClickWrapper, which maps a clicked position back to its
			// result.
			return new SearchResultViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.search_result, parent, false), OnClickWrapper);
		}

		public override int ItemCount => _results?.Count ?? 0;
	}
}
