/*
 * Follows a song that has no lyrics file: the dialog that tapping it brings up, the editor that
 * Add lyrics opens, where Apply writes the new file, how a failed write is handled, and the web
 * search from the editor.
 */
using System.IO;
using Android.Runtime;
using Xunit;

namespace MusicLearner.Tests
{
	public class LyricsEditorTests
	{
		[Fact]
		public void ASongWithoutLyricsAsksWhetherToAddThemPlayAnywayOrCancel()
		{
			Phone.Start(("Song.mp3", ""));

			Phone.Tap("Song");
			Assert.Contains("dialog: This song has no lyrics yet. <Add lyrics> <Play anyway> <Cancel>", Host.Screen());
			Host.Press("Cancel");
			Assert.IsType<Activity1>(Host.Top);
			Assert.DoesNotContain("dialog:", Host.Screen());

			Phone.Tap("Song");
			Host.Press("Play anyway");
			Assert.Contains("Song Learner: Listen (ListenNothing)\n[NotaNone]\n", Host.Screen());
			Assert.Contains("player: Started mnt/sdcard/Song.mp3", Host.Screen());
		}

		[Fact]
		public void AddLyricsWritesThemBelowTheSongOnApplyAndNothingOnCancel()
		{
			Phone.Start(("Song.mp3", ""));

			Phone.Tap("Song");
			Host.Press("Add lyrics");
			// The editor starts from the song name and a %%%Foreign language heading.
			Assert.Contains("Create lyrics file for song (LyricsFile)\nSong\n%%%Foreign language\n", Host.Screen());
			Host.Press("Cancel");
			Phone.AssertRows("[NotaNone] Song");

			Phone.Tap("Song");
			Host.Press("Add lyrics");
			Host.Press("Apply");
			// Apply writes into a Lyrics folder beside the song, in a file named after the song
			// with .txt. The list then shows that folder and the song with the two languages of
			// the new file.
			Assert.StartsWith("%%%Foreign language\n", File.ReadAllText("mnt/sdcard/Lyrics/Song.txt"));
			Phone.AssertRows("[Folder] Lyrics", "[NotaGU] Song Foreign language, Русский");
		}

		[Fact]
		public void ASaveThatFailsKeepsTheEditorOpen()
		{
			// A plain file named Lyrics stands where the folder must go, so the write fails: a
			// toast reports it and the editor stays on top.
			Phone.Start(("Song.mp3", ""), ("Lyrics", "a file where the folder should be"));

			Phone.Tap("Song");
			Host.Press("Add lyrics");
			Host.Press("Apply");

			Assert.IsType<LyricsFileActivity>(Host.Top);
			Assert.Contains(Host.Toasts, t => t.StartsWith("Can't save file: "));
		}

		[Fact]
		public void TheSearchKeyLooksUpTheSongsTranslation()
		{
			Phone.Start(("My Song.mp3", ""));

			Host.Tap(0);
			Host.Press("Add lyrics");
			Host.Search();

			// Search looks up the song's name, percent-encoded, followed by +перевод.
			Assert.Equal("http://www.google.com/search?q=My%20Song+перевод", Host.OpenedUri);
		}
	}
}
