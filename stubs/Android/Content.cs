// Stand-in for Android (Android.Content, Android.OS, Android.Net): intents, their extras and URIs.
using System;
using System.Collections.Generic;

namespace Android.Content
{
	public abstract class Context
	{
	}

	public class Intent
	{
		public const string ActionView = "android.intent.action.VIEW";

		internal Type Component;
		internal string Action;
		internal Android.Net.Uri Data;
		private Dictionary<string, int> _extras = new Dictionary<string, int>();

		public Intent(Context packageContext, Type type)
		{
			Component = type;
		}

		/// <summary>
		/// An intent for an action on a URI; the host opens ActionView URIs in the phone's browser.
		/// </summary>
		public Intent(string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public Intent PutExtra(string name, int value)
		{
			_extras[name] = value;
			return this;
		}

		public int GetIntExtra(string name, int defaultValue)
		{
			int value;
			return _extras.TryGetValue(name, out value) ? value : defaultValue;
		}
	}

	public class DialogClickEventArgs : EventArgs
	{
		internal DialogClickEventArgs(int which)
		{
			Which = which;
		}

		/// <summary>
		/// The button pressed: -1 positive, -2 negative, -3 neutral.
		/// </summary>
		public int Which { get; private set; }
	}
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Net
{
	public class Uri
	{
		private string _text;

		public static Uri Parse(string uriString)
		{
			return new Uri { _text = uriString };
		}

		/// <summary>
		/// Percent-encodes a URI component.
		/// </summary>
		public static string Encode(string s)
		{
			return System.Uri.EscapeDataString(s);
		}

		public override string ToString()
		{
			return _text;
		}
	}
}
