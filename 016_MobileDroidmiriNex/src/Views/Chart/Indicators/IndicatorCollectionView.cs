/*
 * Shows the indicator list as a full-screen fragment with an action bar. It binds an expandable
 * recycler view to the view model's Indicators, and it changes the host window's keyboard mode
 * while the fragment is resumed.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Indicators
{
	using global::Android.Views;
	using AndroidX.RecyclerView.Widget;
	using global::Android.App;
	using global::Core.Framework.Extension.Exceptions;
	using global::MvvmCross.Binding;
	using global::MvvmCross.Binding.BindingContext;
	using global::MvvmCross.DroidX.RecyclerView;
	using Mobile.Droid.miriNex.Extensions;
	using Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters;
	using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
	using Mobile.ViewModels.Chart.IndicatorList;

	public class IndicatorCollectionView : BaseFullScreenFragment<IIndicatorCollectionViewModel>
    {
        protected override bool IsActionBarVisible => true;

        protected override int LayoutId => Resource.Layout.indicator_collection_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IIndicatorCollectionViewModel>, IIndicatorCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var content = view.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.content);
            // The template selector is assigned before the items source is bound, so it is in
            // place when the bound rows are first built.
            content.NotNull().ItemTemplateSelector = new IndicatorItemTemplateSelector();
            bindingSet.BindExpandableItemsSource(content, vm => vm.Indicators);
		}

        public override void OnResume()
        {
            base.OnResume();
            // AdjustResize shrinks the window when the soft keyboard opens, so rows with editable
            // parameters stay reachable by scrolling. The null-conditionals skip this when the
            // fragment has no activity or window.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnPause()
        {
            base.OnPause();
            // On pause the window is set to AdjustPan, whatever mode it had before resume.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);
        }
    }
}
