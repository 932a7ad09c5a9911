using System;
using System.IO;
using System.Linq;
using Android.Runtime;
using Xunit;

// The app reads mnt/sdcard below the working folder and keeps Manager.Instance: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MusicLearner.Tests
{
	/// <summary>
	/// A phone folder for one test, made anew: its mnt/sdcard holds the files given (path, text).
	/// </summary>
	internal static class Phone
	{
		private static string _root;

		public static void Start(params (string Path, string Text)[] files)
		{
			if (_root != null) Directory.Delete(_root, true);

			_root = Directory.CreateTempSubdirectory("phone").FullName;
			Directory.CreateDirectory(Path.Combine(_root, Manager.root));

			foreach (var file in files)
			{
				string path = Path.Combine(_root, Manager.root, file.Path);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, file.Text);
			}

			Directory.SetCurrentDirectory(_root);
			Manager.Instance.CurrentDir = null;
			Manager.Instance.Stop();
			Host.Orientation = 0;
			Host.Start(typeof(Activity1).Assembly);
		}

		/// <summary>
		/// Taps the row that shows the name; a folder's rows come in the file system's order.
		/// </summary>
		public static void Tap(string name)
		{
			int row = Host.Rows().FindIndex(r => r.Split(' ').Contains(name));
			Assert.True(row >= 0, name + " is not in the list");
			Host.Tap(row);
		}

		/// <summary>
		/// The list shows these rows, in any order.
		/// </summary>
		public static void AssertRows(params string[] rows)
		{
			Assert.Equal(rows.OrderBy(r => r, StringComparer.Ordinal), Host.Rows().OrderBy(r => r, StringComparer.Ordinal));
		}
	}
}
