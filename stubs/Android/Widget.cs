// Stand-in for Android (Android.Widget): the widgets that the app's layouts name, list adapters and toasts.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		public string Text { get; set; }
	}

	public class EditText : TextView
	{
	}

	public class Button : TextView
	{
	}

	public class ImageView : View
	{
		internal Drawable Drawable;

		public void SetImageResource(int resId)
		{
			Drawable = Host.GetDrawable(resId);
		}
	}

	public class LinearLayout : ViewGroup
	{
	}

	public abstract class AdapterView : ViewGroup
	{
		public class ItemClickEventArgs : EventArgs
		{
			internal ItemClickEventArgs(long id)
			{
				Id = id;
			}

			public long Id { get; private set; }
		}
	}

	public class ListView : AdapterView
	{
		private BaseAdapter _adapter;
		private List<View> _rows = new List<View>();

		public bool TextFilterEnabled { get; set; }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		/// <summary>
		/// A new adapter drops the row views kept for recycling, as on Android.
		/// </summary>
		public BaseAdapter Adapter
		{
			get { return _adapter; }
			set
			{
				_adapter = value;
				_rows.Clear();
			}
		}

		/// <summary>
		/// Asks the adapter for every row, handing back the view that stood at that place before.
		/// </summary>
		internal List<View> Rows()
		{
			List<View> rows = new List<View>();

			for (int i = 0; _adapter != null && i < _adapter.Count; i++)
			{
				rows.Add(_adapter.GetView(i, i < _rows.Count ? _rows[i] : null, this));
			}

			return _rows = rows;
		}

		internal void PerformItemClick(int position)
		{
			if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(_adapter.GetItemId(position)));
		}
	}

	public abstract class BaseAdapter : Java.Lang.Object
	{
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);

		/// <summary>
		/// Nothing to do: the list asks for its rows each time it is shown.
		/// </summary>
		public void NotifyDataSetInvalidated()
		{
		}
	}

	public enum ToastLength
	{
		Short,
		Long
	}

	public class Toast
	{
		private string _text;

		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			return new Toast { _text = text };
		}

		public void Show()
		{
			Host.Toasts.Add(_text);
		}
	}
}
