/*
 * Converts a view's on-screen position and size into a System.Drawing Rectangle. The caller
 * supplies an array of at least two ints, which GetLocationOnScreen overwrites with the x and y
 * position.
 */
using System.Drawing;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Extensions
{
	public static class ViewPositionUtilities
    {
        public static Rectangle GetViewRectangleOnScreen (View view, int[] sharedUninitializedLocationStorage)
        {
            view.GetLocationOnScreen (sharedUninitializedLocationStorage);
            var x = sharedUninitializedLocationStorage[0];
            var y = sharedUninitializedLocationStorage[1];
			// Width and height come from the view's current measured size, so a view not yet laid
			// out gives a zero-sized rectangle.
			return new Rectangle (x, y, view.Width, view.Height);
        }
    }
}
