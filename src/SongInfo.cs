/*
 * Describes one entry in the browser list: a folder, an up-link or a song. It holds the paths, the
 * display name, the detected languages and the parsed lyrics, which are loaded later.
 */
using System;
using System.Collections.Generic;

namespace MusicLearner
{
	// file type enumeration (folder or file)
	public enum FileType
	{
		Directory,
		Song,
		UpDir
	}

	public class SongInfo
	{
		public FileType Type {get; set;}
		public string MusicFile {get; set;}
		public string LyricsFile { get; set; }
		public string SongName { get; set; }
		/// <summary>
		/// Parsed lyrics, filled by ListenActivity only when needed and cleared before editing so
		/// the file is read again.
		/// </summary>
		public Song SongData {get; set;}
		public List<string> Languages { get; set; }
		public bool HasLyrics
		{
			get
			{
				// True only when a lyrics path is set and at least one language is listed.
				return !String.IsNullOrEmpty(LyricsFile) && Languages != null && Languages.Count > 0;
			}
		}
	}
}
