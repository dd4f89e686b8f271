/*
 * Turns a highlighted view into a screen rectangle for drawing. The rectangle is inset by the
 * item's dp margins and shifted up by the status bar height.
 */
using Android.Content;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Tutorial.Models;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public static class HighlightedItemExtensions
    {
        public static ScreenHighlightedItem ToScreenHighlightedItem(this HighlightedItem highlightedItem, Context context)
        {
            var view = highlightedItem.Item;

            if (view == null)
                return null;
            
            var location = new int[2];
            view.GetLocationOnScreen(location);
            
            // A view whose screen position has both coordinates at or below zero is treated as not
            // placed and yields no rectangle.
            if (location[0] <= 0 && location[1] <= 0)
                return null;

            var statusBarHeight = TutorialUtils.GetStatusBarHeight(context);
            var marginStartInPx = highlightedItem.MarginStartInDp.DpToPx();
            var marginTopInPx = highlightedItem.MarginTopInDp.DpToPx();
            var marginEnd = highlightedItem.MarginEndInDp.DpToPx();
            var marginBottom = highlightedItem.MarginBottomInDp.DpToPx();
            // Example: a 200×100 view at screen (40, 300), with a 60 px status bar and every
            // margin 8 px after DpToPx, gives x 48, y 248, width 184 and height 84.
            var x = location[0] + marginStartInPx;
            var y = location[1] - statusBarHeight + marginTopInPx;
            var width = view.Width - marginStartInPx - marginEnd;
            var height = view.Height - marginTopInPx - marginBottom;

            return new ScreenHighlightedItem(x, y, width, height, highlightedItem.FrameImageId);
        }
    }
}
