/*
 * Drives the app's main list the way a user would. Each test builds a fresh phone folder with
 * Phone.Start, then taps rows, presses back or picks a menu item, and checks the rows, toasts,
 * screen text or exit flag.
 */
using Android.Runtime;
using Xunit;

namespace MusicLearner.Tests
{
	public class MainListTests
	{
		[Fact]
		public void BrowseShowsFoldersAndSongsWithTheirLanguagesAndMovesBetweenFolders()
		{
			Phone.Start(("Top.mp3", ""), ("Music/None.mp3", ""), ("Music/One.mp3", ""), ("Music/One.mp3.txt", "%%%English\nHi"),
				("Music/Two.mp3", ""), ("Music/Two.mp3.txt", "%%%English\nHi\n%%%Русский\nПривет"));

			Phone.AssertRows("[Folder] Music", "[NotaNone] Top");

			Phone.Tap("Music");
			// AssertRows ignores order, so this check is what pins the up row first.
			Assert.Equal("[FolderUp] Up one level", Host.Rows()[0]);
			Phone.AssertRows("[FolderUp] Up one level", "[NotaNone] None", "[NotaG] One English", "[NotaGU] Two English, Русский");

			Phone.Tap("Up");
			Phone.AssertRows("[Folder] Music", "[NotaNone] Top");
		}

		[Fact]
		public void BackMovesUpAndStaysThereAndASecondQuickPressExits()
		{
			Phone.Start(("Music/Song.mp3", ""));
			Phone.Tap("Music");

			// The first back from Music both moves up to the root and shows the exit warning.
			Host.Back();
			Assert.Contains("Press \"back\" once more to exit the application", Host.Toasts);
			Phone.AssertRows("[Folder] Music");

			Host.ChooseMenu("About");
			// Back from About only returns to the list and does not count as the second press.
			Host.Back();
			Phone.AssertRows("[Folder] Music");

			Host.Back();
			Assert.True(Host.Exited);
		}

		[Fact]
		public void BackAtAnEmptyRootWarnsThenExits()
		{
			Phone.Start();

			Host.Back();
			Assert.False(Host.Exited);
			Host.Back();
			Assert.True(Host.Exited);
		}

		[Fact]
		public void AboutShowsTheManual()
		{
			Phone.Start();

			Assert.Equal(new[] { "About" }, Host.Menu());
			Host.ChooseMenu("About");

			Assert.StartsWith("== Song Learner: About (About)", Host.Screen());
			Assert.Contains("%%%Language", Host.Screen());
		}
	}
}
