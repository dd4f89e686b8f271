/*
 * Shows the blotter event filter as a full-screen fragment that lists the view model's groups as
 * check-box trees, with a small progress bar while loading. The item factory is installed once the
 * layout exists, and the bindings feed Groups into that control.
 */
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using AndroidX.Core.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Blotter.Filter;

namespace Mobile.Droid.miriNex.Views.Blotter.Filter;

public class FilterEventsView : BaseFullScreenFragment<FilterEventsViewModel>
{
	#region properties

	protected override int LayoutId => Resource.Layout.Filter_Events_View;

	private VerticalItemsControl? ItemsControl => FindViewById<VerticalItemsControl>(Resource.Id.FilterEvents_ItemsControl);

	private NestedScrollView? ItemsScrollView => FindViewById<NestedScrollView>(Resource.Id.FilterEvents_ScrollView);

	private SmallProgressBar? ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.FilterEvents_ProgressBar);

	#endregion

	#region life-cycle

	protected override void OnLayoutCreated()
	{
		base.OnLayoutCreated();

		// Each group item becomes a CheckBoxTreeGroupView whose DataContext is the item cast to
		// BlotterFilterGroupViewModel, so Groups is expected to hold that type.
		ItemsControl!.SetViewFactory((vm, context) => new CheckBoxTreeGroupView(context)
		{
			DataContext = vm.CastTo<BlotterFilterGroupViewModel>()
		});
	}

	protected override void CreateBindings(Android.Views.View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<FilterEventsViewModel>, FilterEventsViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);

		// IsLoading drives both visibilities in opposite directions: true hides the scroll view
		// and shows the progress bar, and false does the reverse.
		bindingSet.BindItemsSource(ItemsControl!, vm => vm.Groups)
			.BindInvertedVisibility(ItemsScrollView!, vm => vm.IsLoading)
			.BindVisibility(ProgressBar!, vm => vm.IsLoading);
	}

	#endregion
}
