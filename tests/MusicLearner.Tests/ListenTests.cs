using System.IO;
using System.Linq;
using Android.Runtime;
using Xunit;

namespace MusicLearner.Tests
{
	public class ListenTests
	{
		[Fact]
		public void ListenPlaysTheSongAndShowsItsLinesBesideTheTranslation()
		{
			// Song has one translated line for one original line, Long has two translated lines
			// for one, and Empty has a blank lyrics file.
			Phone.Start(("Song.mp3", ""), ("Song.mp3.txt", "%%%English\nHello\n%%%Русский\nПривет"),
				("Long.mp3", ""), ("Long.mp3.txt", "%%%English\nHi\n%%%Русский\nПривет\nмир"), ("Empty.mp3", ""), ("Empty.mp3.txt", ""));

			Phone.Tap("Song");
			// Orientation is still 0 here, which gives the ListenV layout.
			Assert.Contains("Song Learner: Listen (ListenV)", Host.Screen());
			Assert.Contains("player: Started mnt/sdcard/Song.mp3", Host.Screen());
			Assert.Equal(new[] { "English Русский", "Hello Привет" }, Host.Rows());

			Host.Back();
			// The host's orientation is read only by screens opened from then on, so Back first
			// closes the listen screen and the next tap opens a new one in ListenH.
			Host.Orientation = 1;
			Phone.Tap("Long");
			Assert.Contains("Song Learner: Listen (ListenH)", Host.Screen());
			// Long's Русский part has two lines, Привет and мир, against one English line, so a
			// toast warns and the rows stop at the original's count: only Hi Привет remains.
			Assert.Contains("Caution: translation is longer than original, will be truncated", Host.Toasts);
			Assert.Equal(new[] { "English Русский", "Hi Привет" }, Host.Rows());

			// An empty lyrics file plays with no lines.
			Host.Back();
			Phone.Tap("Empty");
			Assert.Contains("player: Started mnt/sdcard/Empty.mp3", Host.Screen());
			Assert.Empty(Host.Rows());
		}

		[Fact]
		public void EditLyricsFromTheListenScreenSavesThemWhereTheyWereRead()
		{
			Phone.Start(("Song.mp3", ""), ("Song.mp3.txt", "%%%English\nHello"));

			Phone.Tap("Song");
			Host.ChooseMenu("Edit lyrics");
			// The editor shows the song's name, the lyrics text as read and an Apply button.
			Assert.Contains("Song\n%%%English\nHello\n<Apply>", Host.Screen());
			Host.Type("%%%English\nHello\n%%%Русский\nПривет");
			Host.Press("Apply");

			Assert.Equal(new[] { "English Русский", "Hello Привет" }, Host.Rows());
			// With two languages now, the menu offers the two view modes not in use, then Pause
			// and Edit lyrics.
			Assert.Equal(new[] { "Show Original only", "Show Translation only", "Pause", "Edit lyrics" }, Host.Menu());

			Host.Back();
			// Back on the list, the file beside the song holds the edited text, and the song's row
			// shows the NotaGU picture and both language names.
			Assert.Equal("%%%English\nHello\n%%%Русский\nПривет", File.ReadAllText("mnt/sdcard/Song.mp3.txt"));
			Phone.AssertRows("[NotaGU] Song English, Русский");
		}

		[Fact]
		public void LyricsWrittenForASongPlayedWithoutThemShowOnTheListenScreen()
		{
			Phone.Start(("Song.mp3", ""));
			Phone.Tap("Song");
			Host.Press("Play anyway");

			Host.ChooseMenu("Edit lyrics");
			Host.Type("%%%English\nHello");
			Host.Press("Apply");

			// For a song opened through Play anyway, applying new lyrics turns the ListenNothing
			// screen into ListenV with the new rows.
			Assert.Contains("Song Learner: Listen (ListenV)", Host.Screen());
			Assert.Equal(new[] { "English", "Hello" }, Host.Rows());
		}

		[Fact]
		public void TheMenuSwitchesTheViewModeWhichStaysAfterAnEdit()
		{
			Phone.Start(("Song.mp3", ""), ("Song.mp3.txt", "%%%English\nHello\n%%%Русский\nПривет"));
			Phone.Tap("Song");

			Host.ChooseMenu("Show Translation only");
			Assert.Equal(new[] { "Русский", "Привет" }, Host.Rows());
			// The menu leaves out the mode in use.
			Assert.Equal(new[] { "Show 2 languages", "Show Original only", "Pause", "Edit lyrics" }, Host.Menu());

			Host.ChooseMenu("Show Original only");
			// An edit applied with the text unchanged keeps Original only, the mode chosen before
			// it.
			Host.ChooseMenu("Edit lyrics");
			Host.Press("Apply");
			Assert.Equal(new[] { "English", "Hello" }, Host.Rows());

			Host.ChooseMenu("Show 2 languages");
			Assert.Equal(new[] { "English Русский", "Hello Привет" }, Host.Rows());
		}

		[Fact]
		public void PauseAndResumeFromTheMenuAndBackStopsTheSong()
		{
			Phone.Start(("Song.mp3", ""), ("Song.mp3.txt", "%%%English\nHello"));
			Phone.Tap("Song");

			Host.ChooseMenu("Pause");
			Assert.Contains("player: Paused mnt/sdcard/Song.mp3", Host.Screen());
			// While the song is paused, the menu for these one-language lyrics holds only Resume
			// and Edit lyrics.
			Assert.Equal(new[] { "Resume", "Edit lyrics" }, Host.Menu());

			Host.ChooseMenu("Resume");
			Assert.Contains("player: Started mnt/sdcard/Song.mp3", Host.Screen());

			Host.Back();
			// Back returns to the song list, Activity1, and leaves the player Stopped rather than
			// Paused.
			Assert.IsType<Activity1>(Host.Top);
			Assert.Contains("player: Stopped mnt/sdcard/Song.mp3", Host.Screen());
		}

		[Fact]
		public void WhenASongEndsTheNextOneOfTheFolderPlaysInTheKeptViewModeUntilTheListEnds()
		{
			string lyrics = "%%%English\nline\n%%%Русский\nстрока";
			Phone.Start(("A.mp3", ""), ("A.mp3.txt", lyrics), ("None.mp3", ""), ("C.mp3", ""), ("C.mp3.txt", lyrics));
			// The rows come in the file system's order; a mode chosen on the first song is kept.
			string[] songs = Host.Rows().Select(r => r.Split(' ')[1]).ToArray();
			// Each row reads as a picture name and then the song name, so word 1 is the song. If
			// None plays first, Play anyway sets no mode and the other songs show both languages;
			// otherwise Translation only is chosen on the first song and must carry over. For
			// songs C, None, A: C switches to Translation only, None shows ListenNothing, and A
			// shows Русский, строка.
			string[] kept = songs[0] == "None" ? new[] { "English Русский", "line строка" } : new[] { "Русский", "строка" };

			Host.Tap(0);
			if (songs[0] == "None") Host.Press("Play anyway");
			else Host.ChooseMenu("Show Translation only");

			for (int i = 1; i < songs.Length; i++)
			{
				// EndSong completes the playing player, and the app must then start the next song
				// of the list.
				Host.EndSong();
				Assert.Contains("player: Started mnt/sdcard/" + songs[i] + ".mp3", Host.Screen());
				if (songs[i] == "None") Assert.Contains("(ListenNothing)\n[NotaNone]\n", Host.Screen());
				else Assert.Equal(kept, Host.Rows());
			}

			// Ending the third and last song leaves its player at PlaybackCompleted, with no
			// further song started.
			Host.EndSong();
			Assert.Contains("player: PlaybackCompleted mnt/sdcard/" + songs[2] + ".mp3", Host.Screen());
		}
	}
}
