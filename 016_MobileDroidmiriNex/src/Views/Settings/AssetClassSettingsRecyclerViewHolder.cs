/*
 * Binds one row of the asset class settings list: the class name as text, plus a spinner whose
 * items come from Options and whose selection is bound to SelectedOption.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Settings.AssetsSettings;

namespace Mobile.Droid.miriNex.Views.Settings
{
    public class AssetClassSettingsRecyclerViewHolder : BaseRecyclerViewHolder<AssetClassSettingsViewModel>
    {
        public AssetClassSettingsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<AssetClassSettingsViewModel>, AssetClassSettingsViewModel> bindingSet)
        {
	        base.CreateBindings(view, bindingSet);

	        // Views are looked up on the row view passed in, not on a fragment root.
	        var nameTextView = view.FindViewById<TextView>(Resource.Id.AssetClassOptionSpinnerTitleTextView);
	        bindingSet.BindText(nameTextView, vm => vm.Name);

	        var spinner = view.FindViewById<BindableSpinner>(Resource.Id.AssetClassOptionSpinner);
	        // The spinner's adapter is set to show items as plain text through
	        // LotsUnitsLocalizationConverter before any items are bound.
	        spinner.Adapter.SetPlainTextItemView(LotsUnitsLocalizationConverter.Instance);

	        bindingSet.BindItemsSource(spinner, vm => vm.Options);
	        bindingSet.BindSelectedItem(spinner, vm => vm.SelectedOption);
        }
    }
}
