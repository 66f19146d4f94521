// Stand-in for Android's views and widgets and AndroidX's RecyclerView on this machine, which has no Android:
// the views live in memory, and LayoutInflater builds them from the app's Resources/layout/*.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Views
{
	public class View : Java.Lang.Object
	{
		public View(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public int Id { get; set; }

		public event EventHandler Click;

		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)Find(id);
		}

		internal virtual View Find(int id)
		{
			return Id == id ? this : null;
		}
	}

	public class ViewGroup : View
	{
		private readonly List<View> _children = new List<View>();

		public ViewGroup(Context context) : base(context)
		{
		}

		public int ChildCount => _children.Count;

		public View GetChildAt(int index)
		{
			return _children[index];
		}

		public void AddView(View child)
		{
			_children.Add(child);
		}

		public void RemoveAllViews()
		{
			_children.Clear();
		}

		internal override View Find(int id)
		{
			return base.Find(id) ?? _children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
		}
	}

	public class LayoutInflater
	{
		private static readonly XNamespace AndroidNamespace = "http://schemas.android.com/apk/res/android";
		private static Type _resource;
		private readonly Context _context;

		private LayoutInflater(Context context)
		{
			_context = context;
		}

		public static LayoutInflater From(Context context)
		{
			return new LayoutInflater(context);
		}

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			if (_resource == null)
			{
				var app = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetCustomAttribute<ResourceDesignerAttribute>()?.IsApplication == true);
				_resource = app.GetType(app.GetCustomAttribute<ResourceDesignerAttribute>().FullName);
			}
			var name = _resource.GetNestedType("Layout").GetFields().First(f => (int)f.GetValue(null) == resource).Name;
			var view = Create(XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "layout", name + ".xml")));
			// Android ignores attachToRoot when root is null, while this stub throws.
			if (attachToRoot)
			{
				root.AddView(view);
			}
			return view;
		}

		private View Create(XElement element)
		{
			var tag = element.Name.LocalName.Split('.').Last();
			var type = typeof(View).Assembly.GetTypes().First(t => t.Name == tag && typeof(View).IsAssignableFrom(t));
			var view = (View)Activator.CreateInstance(type, _context);
			var id = (string)element.Attribute(AndroidNamespace + "id");
			if (id != null)
			{
				view.Id = (int)_resource.GetNestedType("Id").GetField(id.Substring(id.IndexOf('/') + 1)).GetValue(null);
			}
			foreach (var child in element.Elements())
			{
				((ViewGroup)view).AddView(Create(child));
			}
			return view;
		}
	}
}

namespace Android.Widget
{
	public class TextView : View
	{
		private string _text;

		public TextView(Context context) : base(context)
		{
		}

		public event EventHandler TextChanged;

		public string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				TextChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context)
		{
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}
	}
}

namespace AndroidX.RecyclerView.Widget
{
	public class RecyclerView : ViewGroup
	{
		private Adapter _adapter;

		public RecyclerView(Context context) : base(context)
		{
		}

		public void SetAdapter(Adapter adapter)
		{
			_adapter = adapter;
			// A null adapter throws here, while Android's SetAdapter accepts null and empties the
			// list.
			adapter._recyclerView = this;
			Populate();
		}

		private void Populate()
		{
			// Android binds only the rows on screen and recycles their holders, while this stub
			// builds and binds a new holder for every item each time, so ChildCount always equals
			// ItemCount.
			RemoveAllViews();
			for (var position = 0; position < _adapter.ItemCount; position++)
			{
				var holder = _adapter.OnCreateViewHolder(this, 0);
				holder.AdapterPosition = position;
				_adapter.OnBindViewHolder(holder, position);
				AddView(holder.ItemView);
			}
		}

		public abstract class Adapter : Java.Lang.Object
		{
			internal RecyclerView _recyclerView;

			public abstract int ItemCount { get; }

			public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

			public abstract void OnBindViewHolder(ViewHolder holder, int position);

			public void NotifyDataSetChanged()
			{
				_recyclerView?.Populate();
			}
		}

		public abstract class ViewHolder : Java.Lang.Object
		{
			protected ViewHolder(View itemView)
			{
				ItemView = itemView;
			}

			public View ItemView { get; }

			public int AdapterPosition { get; internal set; }
		}
	}
}
