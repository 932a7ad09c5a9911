/*
 * Calls Manager's discovery directly: lyrics named Song.mp3.txt beside a song win over
 * Lyrics/Song.txt, each %%%-headed section names a language, and text without one gives Unknown.
 */
using System.Linq;
using Xunit;

namespace MusicLearner.Tests
{
	public class ManagerTests
	{
		[Fact]
		public void DiscoveryFindsLyricsBesideTheSongFirstAndReadsTheirLanguages()
		{
			Phone.Start(("Both.mp3", ""), ("Both.mp3.txt", "%%%Beside"), ("Lyrics/Both.txt", "%%%Below"),
				("Below.mp3", ""), ("Lyrics/Below.txt", "%%%English\nHi\n%%%Русский\nПривет"),
				("Plain.mp3", ""), ("Plain.mp3.txt", "no sections"), ("Sub/Deep.mp3", ""));
			Manager manager = Manager.Instance;

			manager.DiscoverSongsInDir(Manager.root);
			SongInfo both = manager.Songs.Single(s => s.SongName == "Both");
			SongInfo below = manager.Songs.Single(s => s.SongName == "Below");
			// Paths are relative to the working folder, which Phone.Start sets to the phone root.
			Assert.Equal("mnt/sdcard/Both.mp3.txt", both.LyricsFile);
			Assert.Equal(new[] { "Beside" }, both.Languages);
			Assert.Equal("mnt/sdcard/Lyrics/Below.txt", below.LyricsFile);
			Assert.Equal(new[] { "English", "Русский" }, below.Languages);
			Assert.Equal(new[] { "Unknown" }, manager.Songs.Single(s => s.SongName == "Plain").Languages);

			// With AllInOneList set, discovery also reaches Sub/Deep.mp3; the flag is reset at
			// once because Manager.Instance is kept across tests.
			manager.AllInOneList = true;
			manager.DiscoverSongsInDir(Manager.root);
			manager.AllInOneList = false;
			Assert.Equal(new[] { "Below", "Both", "Deep", "Plain" }, manager.Songs.Select(s => s.SongName).OrderBy(n => n));
		}
	}
}
