/*
 * Adapter that shows a song's lyrics as one row per original line, with the translation line at
 * the same index beside it. One of three row layouts is used, depending on ViewMode. Each inflated
 * row is tagged with its mode in an EnumWrapper, so a recycled row built for another mode is
 * inflated again. The original's line count sets the number of rows. Extra translation lines are
 * never shown, and missing ones show as empty.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace MusicLearner
{
    public class SongAdapter : BaseAdapter
    {
        private Activity _context;
        private Song _song;
        public SongAdapter(Activity context, Song song)
        {
            _context = context;
            SetSongData(song);
			// Warns once, when the adapter is created, that translation lines past the original's
			// count will not appear.
			if (_song.TranslationLanguage.Count > _song.OriginalLanguage.Count)
			{
				Toast.MakeText(_context, "Caution: translation is longer than original, will be truncated", ToastLength.Short).Show();
			}
		}

		public void SetSongData(Song song)
		{
			_song = song;
			// Example: a translation with 0 or 1 lines starts in Original mode, and 2 or more
			// lines start in Both.
			ViewMode = _song.TranslationLanguage.Count <= 1 ? SongMode.Original : SongMode.Both;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override int Count
		{
			get { return _song.OriginalLanguage.Count; }
		}

		public SongMode ViewMode { get; set; }

        public void SetViewMode(SongMode newMode)
        {
            ViewMode = newMode;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // The tag holds an EnumWrapper, which is unwrapped with the explicit conversion and
            // compared with the current mode.
            if (view == null || (SongMode)(EnumWrapper<SongMode>)view.Tag != ViewMode)
            {
                switch (ViewMode)
                {
                    case SongMode.Original:
                        view = _context.LayoutInflater.Inflate(Resource.Layout.ListItemForSongO, null);
                        break;
                    case SongMode.Translation:
                        view = _context.LayoutInflater.Inflate(Resource.Layout.ListItemForSongT, null);
                        break;
                    case SongMode.Both:
                        view = _context.LayoutInflater.Inflate(Resource.Layout.ListItemForSong, null);
                        break;
                }

                view.Tag = (EnumWrapper<SongMode>)ViewMode;
            }

            LinearLayout ll1 = view.FindViewById<LinearLayout>(Resource.Id.linearLayout1);
            LinearLayout ll2 = view.FindViewById<LinearLayout>(Resource.Id.linearLayout2);

            TextView orig = view.FindViewById<TextView>(Resource.Id.tvLeft);
            orig.Text = _song.OriginalLanguage[position];

            TextView trans = view.FindViewById<TextView>(Resource.Id.tvRight);
            // Example: 5 original lines and 3 translation lines leave rows 3 and 4 with an empty
            // translation.
            trans.Text = position < _song.TranslationLanguage.Count ? _song.TranslationLanguage[position] : string.Empty;

            switch (ViewMode)
            {
                case SongMode.Original:
                    break;

                case SongMode.Translation:
                    break;

                case SongMode.Both:
                    break;
            }

            return view;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the pair of lines joined by " | ", with an empty right side when there is no
            // translation line.
            return _song.OriginalLanguage[position] + " | " + (position < _song.TranslationLanguage.Count ? _song.TranslationLanguage[position] : string.Empty);
        }


    }
}
