// Stand-in for the phone's launcher and screen: starts the app's MainLauncher activity on the Android
// stand-in in the folder PHONE (the phone's file system root), prints the screen, then takes one
// command a line from standard input and prints the screen after each.
using System;
using System.IO;
using System.Reflection;
using Android.Runtime;

namespace Launcher
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1 || !Directory.Exists(args[0]))
			{
				Console.Error.WriteLine("usage: dotnet run --project stubs/Launcher -- PHONE (a folder that holds mnt/sdcard)");
				return 2;
			}

			Directory.SetCurrentDirectory(args[0]);
			Host.Start(Assembly.Load("MusicLearner"));
			Show();

			string line;
			while (!Host.Exited && (line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(' ', 2);
				string arg = words.Length > 1 ? words[1] : null;

				try
				{
					switch (words[0])
					{
						case "tap":
							Host.Tap(Number(arg));
							break;
						case "back":
							Host.Back();
							break;
						case "menu":
							if (arg == null) Console.WriteLine("menu: " + String.Join(" | ", Host.Menu()));
							else Host.ChooseMenu(arg);
							break;
						case "press":
							Host.Press(arg);
							break;
						case "type":
							Host.Type((arg ?? "").Replace("\\n", "\n"));
							break;
						case "search":
							Host.Search();
							break;
						case "end":
							Host.EndSong();
							break;
						case "rotate":
							Host.Orientation = Number(arg);
							break;
						default:
							throw new NotOnScreenException("Unknown command: " + line + " (tap N, back, menu, menu TITLE, press LABEL, type TEXT, search, end, rotate N)");
					}
				}
				catch (NotOnScreenException e)
				{
					Console.WriteLine(e.Message);
					continue;
				}

				Show();
			}

			return 0;
		}

		private static int Number(string arg)
		{
			int n;
			if (!int.TryParse(arg, out n)) throw new NotOnScreenException("A number is needed: " + arg);
			return n;
		}

		/// <summary>
		/// Prints the screen; the toasts and the web page opened are shown once.
		/// </summary>
		private static void Show()
		{
			Console.Write(Host.Screen());
			Host.Toasts.Clear();
			Host.OpenedUri = null;
			if (Host.Exited) Console.WriteLine("(the app has exited)");
		}
	}
}
