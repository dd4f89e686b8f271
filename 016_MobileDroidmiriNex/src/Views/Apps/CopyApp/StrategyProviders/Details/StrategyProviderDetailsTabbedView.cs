/*
 * Shows a strategy provider's details as a full-screen tabbed screen and wires its
 * start-or-restart copying button, action menu and grayed backdrop to the view model. The action
 * menu reports its open state back into the view model, and that same state drives the backdrop's
 * visibility.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details
{
	public class StrategyProviderDetailsTabbedView : BaseFullScreenTabbedFragment<IStrategyProviderDetailsTabbedViewModel>
	{
		protected override int LayoutId { get; } = Resource.Layout.Apps_CopyApp_StrategyProviders_Details_StrategyProviderDetailsTabbedView;

		protected override bool IsToolBarScrollable => false;

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProviderDetailsTabbedViewModel>, IStrategyProviderDetailsTabbedViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindText(StartOrRestartCopyingButton, vm => vm.StartOrRestartCopyingButtonTitle)
				.BindClick(StartOrRestartCopyingButton, vm => vm.StartOrRestartCopyingCommand);

			// IsMenuShown is bound OneWayToSource, so the control writes its open state into
			// IsGrayedBackgroundVisible. The visibility binding below reads that same property, so
			// opening the menu shows the grayed backdrop and closing it hides it.
			bindingSet.BindProperty(ActionMenuButton, v => v.ItemsSource, vm => vm.ActionMenuItems)
				.BindProperty(ActionMenuButton, v => v.IsMenuShown, vm => vm.IsGrayedBackgroundVisible, null, null, null, MvxBindingMode.OneWayToSource)
				.BindVisibility(ActionMenuButton, vm => vm.IsActionMenuVisible)
				.BindVisibility(GrayedBackgroundView, vm => vm.IsGrayedBackgroundVisible);
		}

		/// <summary>
		/// These properties call FindViewById on every access instead of caching a reference, so
		/// they work only once the layout has been inflated.
		/// </summary>
		private Button StartOrRestartCopyingButton => FindViewById<Button>(Resource.Id.startOrRestartCopyingButton);
		private Controls.ActionMenuButton ActionMenuButton => FindViewById<Controls.ActionMenuButton>(Resource.Id.actionMenuButton);
		private View GrayedBackgroundView => FindViewById<View>(Resource.Id.grayedBackgroundView);
	}
}
