/*
 * Lyrics editor for the Manager entry named by the "song_num" extra. It pre-fills the text box
 * from the existing lyrics file, or from a template with two "%%%" sections in the format
 * ListenActivity's reader splits on. Apply writes the text and closes the screen only when the
 * save succeeds. Cancel closes without saving. The search key opens a web search for the song's
 * file name followed by a fixed search word.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.IO;

using Android.Graphics.Drawables;
 
namespace MusicLearner
{	
	[Activity(Label = "Create lyrics file for song")]
	public class LyricsFileActivity : Activity
	{
		#region Activity events
		private EditText etLyrics; 
		private string _songName;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			int songnum = Intent.GetIntExtra("song_num", -1);

			SongInfo sinfo = null;
			
			if (songnum == -1 || (sinfo = Manager.Instance.GetItem(songnum)) == null)
			{
				Toast.MakeText(this, "Internal error", ToastLength.Long).Show();
				Finish();
				return;
			}

			// The bare file name is used as both the displayed title and the search query.
			_songName = Path.GetFileNameWithoutExtension(sinfo.MusicFile);

			SetContentView(Resource.Layout.LyricsFile);
			
			// create title, ok button, cancel button
			Button btnCancel = FindViewById<Button>(Resource.Id.btnCrlyrCancel);
			Button btnApply = FindViewById<Button>(Resource.Id.btnCrlyrApply);
			TextView tvSongName = FindViewById<TextView>(Resource.Id.tvSongName);
			etLyrics = FindViewById<EditText>(Resource.Id.etText);

			tvSongName.Text = _songName;

			// The text box is filled only while it is empty.
			if (String.IsNullOrEmpty(etLyrics.Text))
			{
				if (!String.IsNullOrEmpty(sinfo.LyricsFile) && File.Exists(sinfo.LyricsFile))
				{
					etLyrics.Text = File.ReadAllText(sinfo.LyricsFile);
				}
				else
				{
					etLyrics.Text = "%%%Foreign language\n" +
						"Add song lyrics here\n" +
						"\n" +
						"%%%Русский\n" +
						"Вставьте перевод песни сюда";
				}
			}

			btnApply.Click += (s, e) => {
				if (SaveFile(sinfo))
				{
					Finish();
				}
			};

			btnCancel.Click += (s, e) => { Finish(); };
		}
		#endregion Activity events

		#region Private methods
		private bool SaveFile(SongInfo si)
		{
			try
			{
				// Lyrics that were found are saved where they were read; a song without lyrics gets
				// Lyrics/<song>.txt.
				string filename = si.LyricsFile;

				// Example: a music file "/m/a.mp3" with no lyrics path gets "/m/Lyrics/a.txt", and
				// the Lyrics folder is created if needed.
				if (String.IsNullOrEmpty(filename))
				{
					string dir = Path.GetDirectoryName(si.MusicFile) + "/Lyrics";

					if (!Directory.Exists(dir))
					{
						Directory.CreateDirectory(dir);
					}

					filename = dir + "/" + Path.GetFileNameWithoutExtension(si.MusicFile) + ".txt";
				}

				// Storing the path on the SongInfo lets ListenActivity and the file list find the
				// new file without a rescan.
				si.LyricsFile = filename;

				if (File.Exists(filename))
				{
					File.Delete(filename);
				}

				File.WriteAllText(filename, etLyrics.Text);

				return true;
			}
			catch (Exception ex)
			{
				// Any failure while creating the folder or writing the file is shown in a toast,
				// and returning false keeps the editor open with the text intact.
				Toast.MakeText(this, "Can't save file: " + ex.Message, ToastLength.Short).Show();
				return false;
			}
		}

		public override bool OnSearchRequested()
		{
			Intent i = new Intent(Intent.ActionView,
				Android.Net.Uri.Parse("http://www.google.com/search?q=" + Android.Net.Uri.Encode(_songName) + "+перевод"));
			StartActivity(i);
			return true;
		}
		#endregion Private methods
	}
}
