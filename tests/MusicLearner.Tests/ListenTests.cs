using System.IO;
using Android.Runtime;
using Xunit;

namespace MusicLearner.Tests
{
	public class ListenTests
	{
		[Fact]
		public void ListenPlaysTheSongAndShowsItsLinesBesideTheTranslation()
		{
			Phone.Start(("Song.mp3", ""), ("Song.mp3.txt", "%%%English\nHello\n%%%Русский\nПривет"),
				("Long.mp3", ""), ("Long.mp3.txt", "%%%English\nHi\n%%%Русский\nПривет\nмир"));

			Phone.Tap("Song");
			Assert.Contains("Song Learner: Listen (ListenV)", Host.Screen());
			Assert.Contains("player: Started mnt/sdcard/Song.mp3", Host.Screen());
			Assert.Equal(new[] { "English Русский", "Hello Привет" }, Host.Rows());

			Host.Back();
			Host.Orientation = 2;
			Phone.Tap("Long");
			Assert.Contains("Song Learner: Listen (ListenH)", Host.Screen());
			Assert.Contains("Caution: translation is longer than original, will be truncated", Host.Toasts);
			Assert.Equal(new[] { "English Русский", "Hi Привет" }, Host.Rows());
		}

		[Fact]
		public void EditLyricsFromTheListenScreenSavesThemWhereTheyWereRead()
		{
			Phone.Start(("Song.mp3", ""), ("Song.mp3.txt", "%%%English\nHello"));

			Phone.Tap("Song");
			Host.ChooseMenu("Edit lyrics");
			Assert.Contains("Song\n%%%English\nHello\n<Apply>", Host.Screen());
			Host.Type("%%%English\nHello\n%%%Русский\nПривет");
			Host.Press("Apply");

			Host.Back();
			Assert.Equal("%%%English\nHello\n%%%Русский\nПривет", File.ReadAllText("mnt/sdcard/Song.mp3.txt"));
			Phone.AssertRows("[NotaGU] Song English, Русский");
		}
	}
}
