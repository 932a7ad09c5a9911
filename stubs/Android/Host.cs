// Stand-in for Android (Android.Runtime): the phone's side of the app. It reads the app's resources,
// keeps the activity stack and runs the lifecycle as Android does, and takes the user's touches and
// keys: the launcher and the tests drive the app through it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Views;
using Android.Widget;

namespace Android.Runtime
{
	/// <summary>
	/// What the user asked for is not on the screen; nothing was changed.
	/// </summary>
	public class NotOnScreenException : Exception
	{
		public NotOnScreenException(string message) : base(message)
		{
		}
	}

	public static class Host
	{
		private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		private static Assembly _app;
		private static List<Activity> _stack = new List<Activity>();

		internal static AlertDialog Dialog;
		internal static List<MediaPlayer> Players = new List<MediaPlayer>();

		/// <summary>
		/// The toasts shown since the app started; whoever shows them may clear the list.
		/// </summary>
		public static List<string> Toasts = new List<string>();

		/// <summary>
		/// The last URI that an ActionView intent opened in the browser.
		/// </summary>
		public static string OpenedUri;

		/// <summary>
		/// The display orientation that screens opened from now on read.
		/// </summary>
		public static int Orientation;

		public static Activity Top
		{
			get { return _stack.Count == 0 ? null : _stack[_stack.Count - 1]; }
		}

		public static bool Exited
		{
			get { return _stack.Count == 0; }
		}

		#region Activities
		/// <summary>
		/// Starts the app afresh with the activity that its ActivityAttribute marks MainLauncher.
		/// </summary>
		public static void Start(Assembly app)
		{
			if (Top != null && Top.Resumed) Top.Pause();

			_stack.Clear();
			Toasts.Clear();
			Dialog = null;
			OpenedUri = null;
			_app = app;

			Type main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			StartActivity(new Intent(null, main));
		}

		/// <summary>
		/// The activity below pauses and the new one is created and resumed, unless it finished in
		/// OnCreate. An ActionView intent opens its URI in the browser.
		/// </summary>
		internal static void StartActivity(Intent intent)
		{
			if (intent.Component == null)
			{
				if (intent.Action == Intent.ActionView) OpenedUri = intent.Data.ToString();
				return;
			}

			Activity activity = (Activity)Activator.CreateInstance(intent.Component);
			activity.Intent = intent;

			if (Top != null && Top.Resumed) Top.Pause();

			_stack.Add(activity);
			activity.Create();

			if (_stack.Contains(activity)) activity.Resume();
		}

		/// <summary>
		/// The activity pauses and leaves the stack, and the one below resumes; the last one exits the app.
		/// </summary>
		internal static void Finish(Activity activity)
		{
			if (!_stack.Remove(activity)) return;

			if (activity.Resumed) activity.Pause();

			if (Top != null && !Top.Resumed) Top.Resume();
		}
		#endregion Activities

		#region Resources
		private static string ResourceDir(string kind)
		{
			return Path.Combine(Path.GetDirectoryName(_app.Location), "Resources", kind);
		}

		/// <summary>
		/// The class of the app's Resource class that names the ids of a kind (Id, Layout, String or Drawable).
		/// </summary>
		private static Type ResourceClass(string kind)
		{
			return _app.GetTypes().First(t => t.Name == "Resource" && !t.IsNested).GetNestedType(kind);
		}

		/// <summary>
		/// The name that the app's Resource class gives the id.
		/// </summary>
		private static string Name(string kind, int id)
		{
			FieldInfo field = ResourceClass(kind).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id);

			if (field == null) throw new KeyNotFoundException("No " + kind + " resource 0x" + id.ToString("x"));

			return field.Name;
		}

		internal static string GetString(int id)
		{
			return StringNamed(Name("String", id));
		}

		private static string StringNamed(string name)
		{
			XElement found = XDocument.Load(Path.Combine(ResourceDir("values"), "Strings.xml")).Root.Elements("string")
				.FirstOrDefault(e => (string)e.Attribute("name") == name);

			if (found == null) throw new KeyNotFoundException("No string resource " + name);

			return found.Value;
		}

		internal static Drawable GetDrawable(int id)
		{
			return DrawableNamed(Name("Drawable", id));
		}

		private static Drawable DrawableNamed(string name)
		{
			if (!File.Exists(Path.Combine(ResourceDir("drawable"), name + ".png"))) throw new FileNotFoundException("No drawable resource " + name);

			return new Drawable { Name = name };
		}

		/// <summary>
		/// Builds the view tree of the layout's .axml file.
		/// </summary>
		internal static View Inflate(int layout)
		{
			return Build(XDocument.Load(Path.Combine(ResourceDir("layout"), Name("Layout", layout) + ".axml")).Root);
		}

		/// <summary>
		/// The element's name is the widget's class; android:id, text, src and visibility are read.
		/// </summary>
		private static View Build(XElement element)
		{
			Type type = typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName) ?? typeof(View).Assembly.GetType("Android.Views." + element.Name.LocalName);

			if (type == null) throw new InvalidOperationException("Binary XML: error inflating class " + element.Name.LocalName);

			View view = (View)Activator.CreateInstance(type);
			string id = (string)element.Attribute(android + "id");
			string text = (string)element.Attribute(android + "text");
			string src = (string)element.Attribute(android + "src");

			if (id != null) view.Id = (int)ResourceClass("Id").GetField(id.Substring(id.IndexOf('/') + 1)).GetRawConstantValue();
			if (text != null) ((TextView)view).Text = text.StartsWith("@string/") ? StringNamed(text.Substring(8)) : text;
			if (src != null) ((ImageView)view).Drawable = DrawableNamed(src.Substring(src.IndexOf('/') + 1));
			if ((string)element.Attribute(android + "visibility") == "gone") view.Visibility = ViewStates.Gone;

			foreach (XElement child in element.Elements())
			{
				((ViewGroup)view).Children.Add(Build(child));
			}

			return view;
		}
		#endregion Resources

		#region The user's touches and keys
		/// <summary>
		/// The first visible view of the type on the screen that matches.
		/// </summary>
		private static T Shown<T>(Func<T, bool> match, string what) where T : View
		{
			T view = Top == null || Top.Content == null ? null : Top.Content.Walk(true).OfType<T>().FirstOrDefault(match);

			if (view == null) throw new NotOnScreenException("Not on the screen: " + what);

			return view;
		}

		/// <summary>
		/// The rows of the screen's list, each as the row's visible texts and pictures.
		/// </summary>
		public static List<string> Rows()
		{
			return Shown<ListView>(l => true, "a list").Rows().Select(r => String.Join(" ", Lines(r))).ToList();
		}

		public static void Tap(int row)
		{
			ListView list = Shown<ListView>(l => true, "a list");

			if (row < 0 || list.Adapter == null || row >= list.Adapter.Count) throw new NotOnScreenException("Not on the screen: row " + row);

			list.PerformItemClick(row);
		}

		/// <summary>
		/// The back key cancels a cancelable dialog; otherwise it goes to the activity.
		/// </summary>
		public static void Back()
		{
			if (Dialog != null)
			{
				if (Dialog.Cancelable) Dialog = null;
				return;
			}

			Top.OnBackPressed();
		}

		private static Menu OpenMenu()
		{
			Menu menu = new Menu();

			if (!Top.OnCreateOptionsMenu(menu) || !Top.OnPrepareOptionsMenu(menu)) menu.Clear();

			return menu;
		}

		/// <summary>
		/// Opens the options menu: the titles of its items.
		/// </summary>
		public static List<string> Menu()
		{
			return OpenMenu().Items.Select(i => i.Title).ToList();
		}

		public static void ChooseMenu(string title)
		{
			MenuItem item = OpenMenu().Items.FirstOrDefault(i => i.Title == title);

			if (item == null) throw new NotOnScreenException("Not in the menu: " + title);

			Top.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// Presses the dialog's button with that label, or else the screen's.
		/// </summary>
		public static void Press(string label)
		{
			if (Dialog == null)
			{
				Shown<Button>(b => b.Text == label, label).PerformClick();
				return;
			}

			AlertDialog dialog = Dialog;
			AlertDialog.DialogButton button = dialog.Buttons.FirstOrDefault(b => b.Label == label);

			if (button == null) throw new NotOnScreenException("Not on the screen: " + label);

			Dialog = null;
			button.Handler(dialog, new DialogClickEventArgs(button.Which));
		}

		/// <summary>
		/// Replaces the text of the edit box on the screen.
		/// </summary>
		public static void Type(string text)
		{
			Shown<EditText>(e => true, "an edit box").Text = text;
		}

		public static void Search()
		{
			Top.OnSearchRequested();
		}

		/// <summary>
		/// The playing song reaches its end.
		/// </summary>
		public static void EndSong()
		{
			MediaPlayer player = Players.FirstOrDefault(p => p.IsPlaying);

			if (player == null) throw new NotOnScreenException("No song is playing");

			player.Complete();
		}
		#endregion The user's touches and keys

		#region The screen
		/// <summary>
		/// The visible views in layout order: texts, buttons as &lt;label&gt;, pictures as [name], a list a row a line.
		/// </summary>
		private static IEnumerable<string> Lines(View root)
		{
			foreach (View v in root.Walk(true))
			{
				TextView text = v as TextView;
				ImageView image = v as ImageView;
				ListView list = v as ListView;

				if (text != null && !String.IsNullOrEmpty(text.Text))
				{
					yield return v is Button ? "<" + text.Text + ">" : text.Text;
				}
				else if (image != null && image.Drawable != null)
				{
					yield return "[" + image.Drawable.Name + "]";
				}
				else if (list != null)
				{
					List<View> rows = list.Rows();
					for (int i = 0; i < rows.Count; i++) yield return i + ": " + String.Join(" ", Lines(rows[i]));
				}
			}
		}

		/// <summary>
		/// The activity's label and layout, its views, the dialog, the toasts, the player and the web page opened.
		/// </summary>
		public static string Screen()
		{
			StringBuilder screen = new StringBuilder();

			if (Top != null)
			{
				screen.AppendLine("== " + Top.GetType().GetCustomAttribute<ActivityAttribute>().Label + (Top.Content == null ? "" : " (" + Name("Layout", Top.Layout) + ")"));
				if (Top.Content != null) foreach (string line in Lines(Top.Content)) screen.AppendLine(line);
			}

			if (Dialog != null) screen.AppendLine("dialog: " + Dialog.Message + " " + String.Join(" ", Dialog.Buttons.Select(b => "<" + b.Label + ">")));
			foreach (string toast in Toasts) screen.AppendLine("toast: " + toast);
			foreach (MediaPlayer player in Players.Where(p => p.DataSource != null)) screen.AppendLine("player: " + player.State + " " + player.DataSource);
			if (OpenedUri != null) screen.AppendLine("web: " + OpenedUri);

			return screen.ToString();
		}
		#endregion The screen
	}
}
