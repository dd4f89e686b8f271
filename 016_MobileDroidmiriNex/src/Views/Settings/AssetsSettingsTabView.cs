/*
 * Settings tab that lists asset classes: the recycler view is bound to Assets, and each row is
 * built as an AssetClassSettingsRecyclerViewHolder.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Settings.AssetsSettings;

namespace Mobile.Droid.miriNex.Views.Settings
{
    public class AssetsSettingsTabView : TabFragment<AssetsSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.AssetsSettingsTabView;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<AssetsSettingsTabViewModel>, AssetsSettingsTabViewModel> bindingSet)
        {
	        base.CreateBindings(view, bindingSet);

	        var assetsListView = view.FindViewById<Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.AssetsList);
	        // The holder creator is installed before ItemsSource is bound; each call receives the
	        // row view and binding context.
	        assetsListView.SetViewHolderCreator((itemView, context) => new AssetClassSettingsRecyclerViewHolder(itemView, context));

	        bindingSet.BindItemsSource(assetsListView, vm => vm.Assets);
        }
    }
}
