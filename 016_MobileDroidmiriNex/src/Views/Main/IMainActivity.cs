/*
 * Main activity operations: set the action bar's scrolling and visibility, request a screen
 * orientation, and turn the drawer on or off.
 */
using Android.Content.PM;

namespace Mobile.Droid.miriNex.Views.Main
{
	public interface IMainActivity
	{
		void SetupActionBar(bool isScrollable, bool isVisible);
		
		void RequestScreenOrientation(ScreenOrientation screenOrientation);

		void SetupDrawer(bool hasDrawer);
	}
}
