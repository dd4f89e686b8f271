/*
 * Scrolls a RecyclerView to a position after first stopping any scroll already in progress.
 */
using AndroidX.RecyclerView.Widget;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class RecyclerViewExtensions
    {
        public static void ScrollToPositionForced (this RecyclerView recyclerView, int position)
        {
			// A scroll still in progress could carry on after the jump, so it is stopped first; an
			// idle view skips this.
			if (recyclerView.ScrollState != RecyclerView.ScrollStateIdle) {
				recyclerView.StopScroll ();
			}
            recyclerView.ScrollToPosition(position);
        }
    }
}
