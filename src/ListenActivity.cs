/*
 * Playback screen that shows the lyrics of the Manager entry whose index arrives as the "song_num"
 * extra. Each resume subscribes to Manager.Completed and loads the lyrics file into
 * SongInfo.SongData if it is not loaded yet. It then picks the horizontal, vertical or placeholder
 * layout and binds a SongAdapter. Each pause unsubscribes. When a song finishes, the screen moves
 * to the next list entry if that entry is a song. The chosen view mode is kept in this activity's
 * own Intent extras, so it carries over to the next song and to later resumes.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using System.IO;

namespace MusicLearner
{
	[Activity(Label = "Song Learner: Listen")]
	public class ListenActivity : Activity
	{
		private ListView lvSong;
		/// <summary>
		/// Index of the shown song in Manager's list; it advances as playback moves to the next
		/// song.
		/// </summary>
		private int _num;
		/// <summary>
		/// Records whether a lyrics layout is already set, so later calls only swap it in when the
		/// placeholder is showing.
		/// </summary>
		private bool hasContent;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// -1 marks a missing extra, and an index Manager cannot resolve gets the same error
			// path.
			_num = Intent.GetIntExtra("song_num", -1);
			SongInfo si = null;

			if (_num == -1 || (si = Manager.Instance.GetItem(_num)) == null)
			{
				Toast.MakeText(this, "Internal error", ToastLength.Long).Show();
				Finish();
				return;
			}


			if (si.HasLyrics)
			{
				SetHasContentView();
			}
			else
			{
				SetNoContentView();
			}
		}

		private void SetNoContentView()
		{
			SetContentView(Resource.Layout.ListenNothing);

			ImageView iv = FindViewById<ImageView>(Resource.Id.ivNoSong);
			iv.SetImageResource(Resource.Drawable.NotaNone);

			hasContent = false;
		}

		private void SetHasContentView()
		{
			int screenOrientation = WindowManager.DefaultDisplay.Orientation;

			// A landscape rotation (1 or 3) selects the side-by-side layout; any other value uses
			// the stacked layout.
			if (screenOrientation == 1 || screenOrientation == 3)
			{
				SetContentView(Resource.Layout.ListenH);
			}
			else
			{
				SetContentView(Resource.Layout.ListenV);
			}

			lvSong = FindViewById<ListView>(Resource.Id.lvSong1);

			hasContent = true;
		}

		private SongAdapter _adapter;
		private Song _song;
		private void SetAdapter(SongInfo sinfo)
		{
			_song = sinfo.SongData;
			if (_adapter == null)
			{
				_adapter = new SongAdapter(this, _song);
			}
			else
			{
				_adapter.SetSongData(_song);
			}			
			int viewMode = Intent.GetIntExtra("view_mode", -1);

			// A stored "view_mode" extra wins. Otherwise a translation with more than one line
			// selects Both. Example: 0 or 1 translation lines give Original.
			_adapter.ViewMode = viewMode != -1 ? (SongMode)viewMode : (_song.TranslationLanguage.Count > 1 ? SongMode.Both : SongMode.Original);
			lvSong.Adapter = _adapter;

			// Tells the list to redraw every row even when the same adapter instance is assigned
			// again.
			_adapter.NotifyDataSetInvalidated();
		}

		public void TryTurnNextSong()
		{
			var next = Manager.Instance.GetItem(_num + 1);

			// Stops at the end of the list or when the next entry is a folder, so playback does
			// not run past the songs.
			if (next == null || next.Type != FileType.Song)
			{
				return;
			}

			// The index moves before anything loads, so a later resume, the menu and the next
			// completion all act on the new song.
			_num++;

			CheckLoadSongData(next);

			// Builds a fresh adapter for the next song but keeps the user's current view mode, which
			// SetAdapter reads from the intent; a song without lyrics shows the placeholder.
			if (_adapter != null)
			{
				Intent.PutExtra("view_mode", (int)_adapter.ViewMode);
			}

			_adapter = null;

			if (next.SongData == null)
			{
				SetNoContentView();
			}
			else
			{
				if (!hasContent)
				{
					SetHasContentView();
				}

				SetAdapter(next);
			}

			Manager.Instance.StartPlay(next);
		}

		public override void OnBackPressed()
		{
			Manager.Instance.Stop();
			base.OnBackPressed();
		}

		#region Activity Events
		protected override void OnPause()
		{
			// Unsubscribing here pairs with the subscription in OnResume, so each visible period
			// handles a completion only once.
			Manager.Instance.Completed -= new EventHandler(Song_Completed);
			base.OnPause();
		}

		protected override void OnResume()
		{
			Manager.Instance.Completed += new EventHandler(Song_Completed);
			SongInfo si = Manager.Instance.GetItem(_num);

			// SongData is cleared when lyrics are edited, so the file is read again after
			// returning from the editor.
			if (si.SongData == null)
			{
				CheckLoadSongData(si);
			}

			if (si.SongData != null)
			{
				if (!hasContent)
				{
					SetHasContentView();
				}

				SetAdapter(si);
			}

			base.OnResume();
		}

		public override bool OnPrepareOptionsMenu(IMenu menu)
		{
			// The menu is rebuilt each time it opens, so it only offers modes other than the
			// current one and the playback action that fits the current state.
			menu.Clear();

			if (_adapter != null)
			{
				switch(_adapter.ViewMode)
				{
					case SongMode.Original:
						// In Original mode the translation options appear only if the translation
						// has at least one line.
						if (_song.TranslationLanguage.Count >= 1)
						{
							menu.Add(1, 1, 1, "Show 2 languages");
							menu.Add(1, 3, 3, "Show Translation only");
						}
						break;

					case SongMode.Translation:
						menu.Add(1, 1, 1, "Show 2 languages");
						menu.Add(1, 2, 2, "Show Original only");
						break;

					case SongMode.Both:
						menu.Add(1, 2, 2, "Show Original only");
						menu.Add(1, 3, 3, "Show Translation only");
						break;
				}
			}

			if (Manager.Instance.IsPlaying)
			{
				menu.Add(2, 5, 5, "Pause");
			}

			if (!Manager.Instance.IsPlaying && Manager.Instance.CurrentSong != null)
			{
				menu.Add(2, 6, 6, "Resume");
			}

			menu.Add(3, 7, 7, "Edit lyrics");

			return true;
		}

		private void Song_Completed(object sender, EventArgs e)
		{
			TryTurnNextSong();
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case 1: // switch to 2 lang
					SwitchViewMode(SongMode.Both);
					break;

				case 2: // original only
					SwitchViewMode(SongMode.Original);
					break;

				case 3: // translation only
					SwitchViewMode(SongMode.Translation);
					break;

				case 5: // pause playback
					Manager.Instance.Pause();
					break;

				case 6: // continue playback
					Manager.Instance.Resume();
					break;

				case 7:
					var si = Manager.Instance.GetItem(_num);
					// Clearing the cached lyrics makes OnResume reload the file after it has been
					// edited.
					si.SongData = null;

					Intent i = new Intent(this, typeof(LyricsFileActivity));
					i.PutExtra("song_num", _num);
					StartActivity(i);
					break;
			}

			return base.OnOptionsItemSelected(item);
		}

		private void SwitchViewMode(SongMode viewMode)
		{
			// Stored in the Intent so SetAdapter on the next resume or next song keeps this mode.
			Intent.PutExtra("view_mode", (int)viewMode);
			_adapter.ViewMode = viewMode;
			// Assigning the adapter again makes the list rebuild its rows, and SongAdapter
			// inflates rows for the new mode.
			lvSong.Adapter = _adapter;
		}
		#endregion Activity Events

		#region Common Functions

		private void CheckLoadSongData(SongInfo sinfo)
		{
			if (sinfo.SongData == null)
			{
				if (String.IsNullOrEmpty(sinfo.LyricsFile) || !File.Exists(sinfo.LyricsFile))
				{
					return;
				}

				var result = ReadFile(sinfo.LyricsFile);

				// The first section is the original text and the second is the translation; any
				// sections after that are ignored, and an empty file gives no lines.
				sinfo.SongData = new Song { OriginalLanguage = result.Count > 0 ? result[0] : new List<string>(), TranslationLanguage = result.Count > 1 ? result[1] : new List<string>() };
			}
		}

		private List<List<string>> ReadFile(string filename)
		{
			var result = new List<List<string>>();

			List<string> last = null;

			// A line starting with "%%%" opens a new section, and the text after the marker
			// becomes that section's first line. Lines before any marker go into a first section
			// created on demand. Example: lines "x", "%%%B", "y" give [["x"], ["B", "y"]].
			foreach (var line in File.ReadAllLines(filename))
			{
				if (line.StartsWith("%%%"))
				{
					last = new List<string>();
					result.Add(last);
					last.Add(line.Substring(3));
				}
				else
				{
					if (last == null)
					{
						last = new List<string>();
						result.Add(last);
					}

					last.Add(line);
				}
			}

			return result;
		}
		#endregion Common Functions
	}
}
