// Stand-in for Android (Android.App): activities and alert dialogs, run by Android.Runtime.Host.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
	}

	public class Activity : Context
	{
		internal View Content;
		internal int Layout;
		internal bool Resumed;

		public Intent Intent { get; set; }

		public LayoutInflater LayoutInflater
		{
			get { return new LayoutInflater(); }
		}

		public IWindowManager WindowManager
		{
			get { return new WindowManager(); }
		}

		/// <summary>
		/// Overrides that skip this base call go unnoticed here, whereas Android throws
		/// SuperNotCalledException.
		/// </summary>
		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		/// <summary>
		/// The back key finishes the activity.
		/// </summary>
		public virtual void OnBackPressed()
		{
			Finish();
		}

		public virtual bool OnCreateOptionsMenu(IMenu menu)
		{
			return true;
		}

		public virtual bool OnPrepareOptionsMenu(IMenu menu)
		{
			return true;
		}

		public virtual bool OnOptionsItemSelected(IMenuItem item)
		{
			return false;
		}

		public virtual bool OnSearchRequested()
		{
			return false;
		}

		public void SetContentView(int layoutResID)
		{
			Content = Host.Inflate(layoutResID);
			Layout = layoutResID;
		}

		public T FindViewById<T>(int id) where T : View
		{
			return Content == null ? null : Content.FindViewById<T>(id);
		}

		public void StartActivity(Intent intent)
		{
			Host.StartActivity(intent);
		}

		public void Finish()
		{
			Host.Finish(this);
		}

		#region Lifecycle calls of the host
		internal void Create()
		{
			// savedInstanceState is always null here, while Android passes the saved state to an
			// activity that it recreates.
			OnCreate(null);
		}

		internal void Resume()
		{
			Resumed = true;
			OnResume();
		}

		internal void Pause()
		{
			Resumed = false;
			OnPause();
		}
		#endregion Lifecycle calls of the host
	}

	public class AlertDialog
	{
		internal string Message;
		internal bool Cancelable;
		internal List<DialogButton> Buttons = new List<DialogButton>();

		public void Show()
		{
			Host.Dialog = this;
		}

		internal class DialogButton
		{
			public string Label;
			public int Which;
			public EventHandler<DialogClickEventArgs> Handler;
		}

		public class Builder
		{
			private AlertDialog _dialog = new AlertDialog();

			public Builder(Context context)
			{
			}

			public Builder SetCancelable(bool cancelable)
			{
				_dialog.Cancelable = cancelable;
				return this;
			}

			public Builder SetMessage(int messageId)
			{
				_dialog.Message = Host.GetString(messageId);
				return this;
			}

			public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
			{
				return AddButton(textId, -1, handler);
			}

			public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
			{
				return AddButton(textId, -2, handler);
			}

			public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler)
			{
				return AddButton(textId, -3, handler);
			}

			private Builder AddButton(int textId, int which, EventHandler<DialogClickEventArgs> handler)
			{
				_dialog.Buttons.Add(new DialogButton { Label = Host.GetString(textId), Which = which, Handler = handler });
				return this;
			}

			public AlertDialog Create()
			{
				// Every call returns the same dialog here, whereas Android builds a new one each
				// time.
				return _dialog;
			}
		}
	}
}
