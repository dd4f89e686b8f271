/*
 * A full-screen tabbed fragment for a follower's details, with its tabs hidden before binding. A
 * main action button takes its text, visibility and click command from the view model. An action
 * menu gets its items from the view model and writes its open state back into the flag that shows
 * the grayed background. Child views are looked up by id each time they are read.
 */
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details
{
	public sealed class FollowerDetailsView : BaseFullScreenTabbedFragment<IFollowerDetailsViewModel>
	{
		protected override bool IsToolBarScrollable => false;
		protected override int LayoutId => Resource.Layout.view_follower_details;

		public override bool Prebind(IFollowerDetailsViewModel viewModel)
		{
			// Tabs are hidden first, then the base prebind runs and its result is returned
			// unchanged.
			HideTabs();

			return base.Prebind(viewModel);
		}

		protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindText(StartOrRestartCopyingButton, vm => vm.DefaultActionButtonTitle)
					  .BindVisibility(StartOrRestartCopyingButton, vm => vm.DefaultActionButtonVisible)
					  .BindClick(StartOrRestartCopyingButton, vm => vm.DefaultActionButtonCommand);

			// Because this binding is OneWayToSource, the menu writes IsMenuShown into
			// IsGrayedBackgroundVisible but never reads it back. The next binding shows the gray
			// background from that same flag. So opening the menu sets the flag to true and shows
			// the overlay, and closing it hides the overlay.
			bindingSet.BindProperty(ActionMenuButton, a => a.ItemsSource, vm => vm.ActionMenuItems)
					  .BindProperty(ActionMenuButton, a => a.IsMenuShown, vm => vm.IsGrayedBackgroundVisible, bindMode: MvvmCross.Binding.MvxBindingMode.OneWayToSource)
					  .BindVisibility(GrayedBackgroundView, vm => vm.IsGrayedBackgroundVisible);
		}

		/// <summary>
		/// Each read calls FindViewById again. Nothing is cached, so these only return the views
		/// once the layout is inflated.
		/// </summary>
		private Button StartOrRestartCopyingButton => FindViewById<Button>(Resource.Id.start_copy_button);

		private ActionMenuButton ActionMenuButton => FindViewById<ActionMenuButton>(Resource.Id.action_menu_button);

		private Android.Views.View GrayedBackgroundView => FindViewById<Android.Views.View>(Resource.Id.gray_background);
	}
}
