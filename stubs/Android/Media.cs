// Stand-in for Android (Android.Media, Android.Graphics.Drawables, Java.Lang): a media player that
// plays no sound, the picture an ImageView shows, and the Java object base class.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Media
{
	/// <summary>
	/// Keeps its state and file, refuses a file that is not there, and fires Completion when the
	/// host says the song has ended.
	/// </summary>
	public class MediaPlayer
	{
		internal string State = "Idle";
		internal string DataSource;

		public event EventHandler Completion;

		public MediaPlayer()
		{
			Host.Players.Add(this);
		}

		public bool IsPlaying
		{
			get { return State == "Started"; }
		}

		public void Reset()
		{
			State = "Idle";
			DataSource = null;
		}

		public void SetDataSource(string path)
		{
			if (!File.Exists(path))
			{
				throw new IOException("setDataSource failed: " + path);
			}

			DataSource = path;
			State = "Initialized";
		}

		public void Prepare()
		{
			State = "Prepared";
		}

		public void Start()
		{
			State = "Started";
		}

		public void Pause()
		{
			State = "Paused";
		}

		public void Stop()
		{
			State = "Stopped";
		}

		internal void Complete()
		{
			State = "PlaybackCompleted";
			if (Completion != null) Completion(this, EventArgs.Empty);
		}
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable
	{
		internal string Name;
	}
}

namespace Java.Lang
{
	public class Object
	{
		private string _text;

		public virtual bool Equals(Object o)
		{
			return base.Equals(o);
		}

		public static implicit operator Object(string value)
		{
			return new Object { _text = value };
		}

		public override string ToString()
		{
			return _text ?? base.ToString();
		}
	}
}
