/*
 * Launcher screen that browses folders for songs through the shared Manager singleton, which holds
 * the current folder and the list of entries. Each resume rescans Manager.Instance.CurrentDir and
 * binds a FileAdapter to Manager's song list. Tapping a folder or up-entry moves into it. Tapping
 * a song either starts playback in ListenActivity or first offers to write lyrics in
 * LyricsFileActivity. Both activities get the entry's index as the "song_num" extra and read the
 * same entry back from Manager. The back key climbs one folder per press, and two presses within a
 * second exit.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace MusicLearner
{
	[Activity(Label = "Song Learner", MainLauncher = true)]
	public class Activity1 : Activity
	{		
		#region Activity methods
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.Main);
			
			ListView lvData = FindViewById<ListView>(Resource.Id.lvFiles);
			lvData.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(lvData_ItemClick);
			lvData.TextFilterEnabled = true;

			Toast.MakeText(this, "Press menu to read the manual", ToastLength.Long).Show();
		}

		protected override void OnResume()
		{
			base.OnResume();

			// Rescans on every resume, so lyrics saved in another activity show up in the icons
			// and language column on return.
			ShowDir(Manager.Instance.CurrentDir);
		}

		private void ShowDir(string dirName)
		{
			ListView lvData = FindViewById<ListView>(Resource.Id.lvFiles);

			// The scan must run before the adapter is built, because the adapter is bound to
			// Manager.Instance.Songs.
			Manager.Instance.DiscoverSongsInDir(dirName);
			lvData.Adapter = new FileAdapter(this, Manager.Instance.Songs);
		}
		#endregion Activity methods

		#region ListView events

        private void lvData_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
			// FileAdapter.GetItemId returns the row position, so e.Id is the entry's index in
			// Manager's list.
			SongInfo si = Manager.Instance.GetItem((int)e.Id);
			switch (si.Type)
			{
				case FileType.Directory:
				case FileType.UpDir:
					// The folder is shown first and only then stored as CurrentDir, so the next
					// resume rescans the same folder.
					ShowDir(si.MusicFile);
					Manager.Instance.CurrentDir = si.MusicFile;
					break;
				case FileType.Song:
					ActivateSong((int)e.Id);
					break;
			}
        }

		private void ActivateSong(int songid)
		{
			SongInfo si = Manager.Instance.GetItem(songid);

			// A song with no lyrics file or no detected languages gets the prompt dialog instead
			// of going straight to playback.
			if (si.LyricsFile == null || si.Languages == null || si.Languages.Count == 0)
			{
				AddSongText(songid);
			}
			else
			{
				PlaySong(songid);
			}
		}
		#endregion ListView events

		#region Other methods

		private void PlaySong(int songid)
		{
			SongInfo si = Manager.Instance.GetItem(songid);

			Intent i = new Intent(this, typeof(ListenActivity));
			i.PutExtra("song_num", songid);

			// Playback starts before ListenActivity opens, and that activity reads the song back
			// from Manager using the same index.
			Manager.Instance.StartPlay(si);
			StartActivity(i);
		}

		private void AddSongText(int songid)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			EventHandler<DialogClickEventArgs> OnClick = delegate(object s, DialogClickEventArgs e)
			{
				// e.Which holds Android's dialog button constants: -1 is the positive "add" button
				// and -3 is the neutral "play" button. The negative button and cancelling only
				// close the dialog.
				switch (e.Which)
				{
					case -1:
						Intent i = new Intent(this, typeof(LyricsFileActivity));
						i.PutExtra("song_num", songid);
						StartActivity(i);
						break;
					case -3:
						PlaySong(songid);
						break;
				}
			};

			AlertDialog dia = builder.SetCancelable(true)
				.SetMessage(Resource.String.noLyrics)
				.SetPositiveButton(Resource.String.noLyricsAdd, OnClick)
				.SetNeutralButton(Resource.String.noLyricsPlay, OnClick)
				.SetNegativeButton(Resource.String.noLyricsCancel, OnClick)
				.Create();

			dia.Show();
		}
		
		#endregion Other methods

		#region Activity events

		/// <summary>
		/// Starts at tick zero, so the first back press is always far more than a second after it
		/// and never exits.
		/// </summary>
		DateTime lastbackpressed = new DateTime(0);
		public override void OnBackPressed()
		{
			// Example: presses 600 ms apart give 600 < 1000, so the activity closes; presses 1500
			// ms apart move up a folder again instead.
			if ((DateTime.Now - lastbackpressed).TotalMilliseconds < 1000)
			{
				base.OnBackPressed();
				return;
			}

			lastbackpressed = DateTime.Now;
			Toast.MakeText(this, "Press \"back\" once more to exit the application", ToastLength.Short).Show();

			// Entry 0 is the "up" item when the folder has a parent, so a single back press moves
			// up one level; an empty folder has no entry 0.
			var si = Manager.Instance.GetItem(0);

			if (si != null && si.Type == FileType.UpDir)
			{
				ShowDir(si.MusicFile);
				Manager.Instance.CurrentDir = si.MusicFile;
			}

		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			bool success = base.OnCreateOptionsMenu(menu);
			// Group 1, id 1; OnOptionsItemSelected matches this id to open AboutActivity.
			menu.Add(1, 1, 1, "About");

			return success;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == 1)
			{
				StartActivity(new Intent(this, typeof(AboutActivity)));
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}
		#endregion Activity events
	}
}
