/*
 * List adapter for the folder browser that turns each SongInfo into a row with an icon, the song
 * name and its languages. The icon depends on the entry type and, for songs, on how many languages
 * were detected. The row id is the position itself, and Activity1 uses it to look entries up in
 * Manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace MusicLearner
{
	public class FileAdapter : BaseAdapter
	{
		private Activity _context;
		private List<SongInfo> _data;
		public FileAdapter(Activity context, List<SongInfo> data)
		{
			_context = context;
			_data = data;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override int Count
		{
			get { return _data.Count; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// Reuses a recycled row when the list supplies one, and every field is set again
			// below.
			View view = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.FilesItem, null);

			ImageView iv = view.FindViewById<ImageView>(Resource.Id.ivIcon);

			SongInfo si = _data[position];

			switch (si.Type)
			{
				case FileType.Directory:
					iv.SetImageResource(Resource.Drawable.Folder);
					break;

				case FileType.Song:
					// Example: no languages gives the empty note icon, one language gives NotaG,
					// and two or more give NotaGU.
					if (si.Languages.Count == 0)
					{
						iv.SetImageResource(Resource.Drawable.NotaNone);
					}
					else if (si.Languages.Count == 1)
					{
						iv.SetImageResource(Resource.Drawable.NotaG);
					}
					else
					{
						iv.SetImageResource(Resource.Drawable.NotaGU);
					}

					break;

				case FileType.UpDir:
					iv.SetImageResource(Resource.Drawable.FolderUp);
					break;
			}

			TextView name = view.FindViewById<TextView>(Resource.Id.tvFileName);

			name.Text = si.SongName;

			TextView lang = view.FindViewById<TextView>(Resource.Id.tvLanguages);

			if (si.Languages == null)
			{
				lang.Text = String.Empty;
			}
			else
			{
				// Example: languages ["en", "ru"] display as "en, ru".
				lang.Text = String.Join(", ", si.Languages);
			}


			return view;

		}

		public override Java.Lang.Object GetItem(int position)
		{
			// Returns null; callers look entries up through Manager by the position id instead.
			return null;
		}
	}
}
