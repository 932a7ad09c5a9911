/*
 * Shows the static About screen, which the main list's options menu opens.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace MusicLearner
{
	[Activity(Label = "Song Learner: About")]
	public class AboutActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.About);
		}
	}
}
