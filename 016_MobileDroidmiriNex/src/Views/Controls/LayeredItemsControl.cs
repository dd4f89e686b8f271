/*
 * Items control whose items panel is a FrameLayout, so item views are stacked on top of each
 * other.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls {
    public abstract class LayeredItemsControl<TViewModel> : ItemsControl<TViewModel> {
        protected LayeredItemsControl(Context context, IAttributeSet attrs) : base(context, attrs) {}

        protected override ViewGroup CreateItemsPanel() {
            return new FrameLayout(Context);
        }
    }
}
