using Android.Views;

namespace Mobile.Droid.miriNex.Views.Tutorial.Models
{
    /// <summary>
    /// A view a tutorial step frames. The margins (in dp) move the frame inward from the view's
    /// edges; FrameImageId is the drawable stretched over the frame, or 0 for a plain outline.
    /// </summary>
    public class HighlightedItem
    {
        public HighlightedItem(View item, bool checkVisibility = true, int marginStartInDp = 0, int marginTopInDp = 0,
            int marginEndInDp = 0, int marginBottomInDp = 0, int frameImageId = 0)
        {
            Item = item;
            CheckVisibility = checkVisibility;
            MarginStartInDp = marginStartInDp;
            MarginTopInDp = marginTopInDp;
            MarginEndInDp = marginEndInDp;
            MarginBottomInDp = marginBottomInDp;
            FrameImageId = frameImageId;
        }

        /// <summary>
        /// Null when the step's view is not on screen.
        /// </summary>
        public View Item { get; }

        /// <summary>
        /// When true, a view that is not Visible gets no frame.
        /// </summary>
        public bool CheckVisibility { get; }

        public int MarginStartInDp { get; }

        public int MarginTopInDp { get; }

        public int MarginEndInDp { get; }

        public int MarginBottomInDp { get; }

        public int FrameImageId { get; }
    }
}
