// Stand-in for Android (Android.Views): a plain view tree that the host builds from the app's layouts,
// the options menu and the window's display.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible,
		Gone
	}

	public class View
	{
		public int Id { get; set; }
		public Java.Lang.Object Tag { get; set; }
		public ViewStates Visibility { get; set; }

		public event EventHandler Click;

		internal void PerformClick()
		{
			if (Click != null) Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// This view or the first one below it, in layout order, that has the id.
		/// </summary>
		public T FindViewById<T>(int id) where T : View
		{
			foreach (View v in Walk(false))
			{
				if (v.Id == id) return (T)v;
			}

			return null;
		}

		/// <summary>
		/// This view and the views below it in layout order; visibleOnly leaves out a gone view and
		/// what it holds.
		/// </summary>
		internal IEnumerable<View> Walk(bool visibleOnly)
		{
			if (visibleOnly && Visibility == ViewStates.Gone) yield break;

			yield return this;

			if (this is ViewGroup)
			{
				foreach (View child in ((ViewGroup)this).Children)
				{
					foreach (View v in child.Walk(visibleOnly)) yield return v;
				}
			}
		}
	}

	public class ViewGroup : View
	{
		internal List<View> Children = new List<View>();
	}

	public class LayoutInflater
	{
		public View Inflate(int resource, ViewGroup root)
		{
			return Host.Inflate(resource);
		}
	}

	public interface IMenu
	{
		IMenuItem Add(int groupId, int itemId, int order, string title);
		void Clear();
	}

	public interface IMenuItem
	{
		int ItemId { get; }
	}

	internal class Menu : IMenu
	{
		internal List<MenuItem> Items = new List<MenuItem>();

		public IMenuItem Add(int groupId, int itemId, int order, string title)
		{
			MenuItem item = new MenuItem { ItemId = itemId, Title = title };
			Items.Add(item);
			return item;
		}

		public void Clear()
		{
			Items.Clear();
		}
	}

	internal class MenuItem : IMenuItem
	{
		public int ItemId { get; set; }
		public string Title;
	}

	public interface IWindowManager
	{
		Display DefaultDisplay { get; }
	}

	internal class WindowManager : IWindowManager
	{
		public Display DefaultDisplay
		{
			get { return new Display(); }
		}
	}

	public class Display
	{
		/// <summary>
		/// The orientation that the host's display has now.
		/// </summary>
		public int Orientation
		{
			get { return Host.Orientation; }
		}
	}
}
