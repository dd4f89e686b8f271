using System.Threading.Tasks;
using Android.Views;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Views.Tutorial.Models;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
	/// <summary>
	/// Scrolls the scroll view that holds a view the step highlights, when that view lies outside
	/// the visible part, so its frame can be drawn on screen.
	/// </summary>
	public class ScrollIfNeededService
	{
		private readonly IFragmentManagerAdapter _fragmentManagerAdapter;
		private readonly IUIThreadMainActivityProvider _mainActivityProvider;

		public ScrollIfNeededService(IFragmentManagerAdapter fragmentManagerAdapter, IUIThreadMainActivityProvider mainActivityProvider)
		{
			_fragmentManagerAdapter = fragmentManagerAdapter;
			_mainActivityProvider = mainActivityProvider;
		}

		public Task ScrollIfNeeded(TutorialStep step, IPublicCancellationToken cancellationToken)
		{
			var mainActivity = _mainActivityProvider.MainActivity;
			if (cancellationToken.IsCanceled || mainActivity == null || _fragmentManagerAdapter?.ProspectiveTop == null)
				return Task.CompletedTask;

			foreach (var highlightedItem in HighlightedItemsProvider.Get(step, mainActivity))
				ScrollToIfHidden(highlightedItem.Item);

			return Task.CompletedTask;
		}

		/// <summary>
		/// The view's top is summed up its parents to the scroll view's content; the scroll view
		/// moves only when the view is not wholly inside what it shows.
		/// </summary>
		private static void ScrollToIfHidden(View view)
		{
			if (view == null)
				return;

			var top = view.Top;
			var parent = view.Parent as View;
			while (parent != null && parent is not NestedScrollView)
			{
				top += parent.Top;
				parent = parent.Parent as View;
			}

			if (parent is not NestedScrollView scrollView)
				return;

			var bottom = top + view.Height;
			if (top >= scrollView.ScrollY && bottom <= scrollView.ScrollY + scrollView.Height)
				return;

			scrollView.SmoothScrollTo(0, top);
		}
	}
}
