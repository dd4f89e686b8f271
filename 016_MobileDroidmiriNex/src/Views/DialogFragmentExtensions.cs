/*
 * Stretches a dialog fragment's window to fill its parent in both width and height.
 */
using Android.Views;
using AndroidX.Fragment.App;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views
{
	public static class DialogFragmentExtensions
	{
		public static void SetMaxAvailableSize([NotNull] this DialogFragment self)
		{
			var layoutParams = self.Dialog?.Window?.Attributes;

			// Without a shown dialog or window there are no attributes to change, so the call does
			// nothing.
			if (layoutParams == null)
				return;
			
			layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
			layoutParams.Height = ViewGroup.LayoutParams.MatchParent;

			// Writing the attributes back applies the new sizes to the window.
			if (self.Dialog?.Window?.Attributes != null)
				self.Dialog.Window.Attributes = layoutParams;
		}
	}
}
