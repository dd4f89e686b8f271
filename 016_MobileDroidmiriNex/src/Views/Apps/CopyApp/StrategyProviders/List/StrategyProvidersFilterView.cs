/*
 * Full-screen filter form for the strategy provider list, made of six drop-down spinners and three
 * range sliders. Localize sets each control's hint or caption. OnLayoutCreated gives each spinner
 * adapter a plain-text item view driven by a converter. CreateBindings feeds each spinner its
 * option list and selected value, and hands each slider its own range view model. Each spinner
 * uses the same converter instance in its adapter and in its selected-value binding, so list rows
 * and the shown selection read alike.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
	public class StrategyProvidersFilterView : BaseFullScreenFragment<IStrategyProvidersFilterViewModel>
	{
		protected override int LayoutId => Resource.Layout.Apps_CopyApp_StrategyProviders_List_StrategyProvidersFilterView;

		protected override void Localize(View view)
		{
			base.Localize(view);

			AccountTypeSpinner.Hint = MobileStrings.AccountType;
			
			StrategyAgeSpinner.Hint = MobileStrings.StrategyAge;
			// The ROI hint is a fixed literal, while the other hints come from MobileStrings.
			RoiSpinner.Hint = "ROI %";
			RoiPeriodSpinner.Hint = MobileStrings.Copy_RoiPeriod;

			FollowersAmountSpinner.Hint = MobileStrings.Copiers;
			FundsInManagementSpinner.Hint = MobileStrings.StrategyProvidersFilterView_CopyingCapitalUSD;

			// Range sliders take their caption through Text, whereas spinners use Hint.
			CommissionRateRangeSlider.Text = MobileStrings.StrategyProvidersFilterView_VolumeFee_USDPerMil;
			ManagementFeeRangeSlider.Text = MobileStrings.StrategyProvidersFilterView_ManagementFeeWithPercent;
			PerformanceFeeRangeSlider.Text = MobileStrings.StrategyProvidersFilterView_PerformanceFee_PercentFromHighWaterMark;
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();
			
			// Each converter here matches the one passed to BindText for the same spinner in
			// CreateBindings. Changing one without the other would show the selected value in a
			// different format from its list row.
			AccountTypeSpinner.Adapter.SetPlainTextItemView(StrategyProviderAccountTypeToStringConverter.Instance);
			
			StrategyAgeSpinner.Adapter.SetPlainTextItemView(StrategyAgeToStringConverter.Instance);

			RoiSpinner.Adapter.SetPlainTextItemView(StrategyRoiToStringConverter.Instance);
			RoiPeriodSpinner.Adapter.SetPlainTextItemView(StrategyRoiPeriodToStringConverter.Instance);

			FollowersAmountSpinner.Adapter.SetPlainTextItemView(StrategyFollowersAmountToStringConverter.Instance);
			FundsInManagementSpinner.Adapter.SetPlainTextItemView(StrategyFundsInManagementToStringConverter.Instance);
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProvidersFilterViewModel>, IStrategyProvidersFilterViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// BindItemsSource supplies the options, and BindText shows the selected value through
			// the same converter. For example, the chosen account type appears exactly as its row
			// in the drop-down.
			bindingSet.BindItemsSource(AccountTypeSpinner, vm => vm.AccountTypes)
				.BindText(AccountTypeSpinner, vm => vm.SelectedAccountType,
				StrategyProviderAccountTypeToStringConverter.Instance);

			bindingSet.BindItemsSource(StrategyAgeSpinner, vm => vm.StrategyAges)
				.BindText(StrategyAgeSpinner, vm => vm.SelectedStrategyAge,
				StrategyAgeToStringConverter.Instance);

			bindingSet.BindItemsSource(RoiSpinner, vm => vm.StrategyRois)
				.BindText(RoiSpinner, vm => vm.SelectedStrategyRoi,
				StrategyRoiToStringConverter.Instance);
			bindingSet.BindItemsSource(RoiPeriodSpinner, vm => vm.StrategyRoiPeriods)
				.BindText(RoiPeriodSpinner, vm => vm.SelectedStrategyRoiPeriod,
				StrategyRoiPeriodToStringConverter.Instance);

			bindingSet.BindItemsSource(FollowersAmountSpinner, vm => vm.StrategyFollowersAmounts)
				.BindText(FollowersAmountSpinner, vm => vm.SelectedStrategyFollowersAmount,
				StrategyFollowersAmountToStringConverter.Instance);
			bindingSet.BindItemsSource(FundsInManagementSpinner, vm => vm.StrategyFundsInManagements)
				.BindText(FundsInManagementSpinner, vm => vm.SelectedStrategyFundsInManagement,
				StrategyFundsInManagementToStringConverter.Instance);

			// Each slider gets a child view model as its data context, so the slider's own
			// bindings resolve against that range view model rather than the filter view model.
			bindingSet.BindDataContext(CommissionRateRangeSlider, vm => vm.CommissionRateRangeViewModel);
			bindingSet.BindDataContext(ManagementFeeRangeSlider, vm => vm.ManagementFeeRangeViewModel);
			bindingSet.BindDataContext(PerformanceFeeRangeSlider, vm => vm.PerformanceFeeRangeViewModel);
		}

		/// <summary>
		/// Each control property calls FindViewById on every access and caches nothing, so it is
		/// valid only after the layout has been inflated.
		/// </summary>
		private MaterialSpinner AccountTypeSpinner => FindViewById<MaterialSpinner>(Resource.Id.AccountTypeSpinner);
		private MaterialSpinner StrategyAgeSpinner => FindViewById<MaterialSpinner>(Resource.Id.StrategyAgeSpinner);
		
		private MaterialSpinner RoiSpinner => FindViewById<MaterialSpinner>(Resource.Id.RoiSpinner);
		private MaterialSpinner RoiPeriodSpinner => FindViewById<MaterialSpinner>(Resource.Id.RoiPeriodSpinner);

		private MaterialSpinner FollowersAmountSpinner => FindViewById<MaterialSpinner>(Resource.Id.FollowersAmountSpinner);
		private MaterialSpinner FundsInManagementSpinner => FindViewById<MaterialSpinner>(Resource.Id.FundsInManagementSpinner);

		private MaterialRangeSlider CommissionRateRangeSlider => FindViewById<MaterialRangeSlider>(Resource.Id.CommissionRateRangeSlider);
		private MaterialRangeSlider ManagementFeeRangeSlider => FindViewById<MaterialRangeSlider>(Resource.Id.ManagementFeeRangeSlider);
		private MaterialRangeSlider PerformanceFeeRangeSlider => FindViewById<MaterialRangeSlider>(Resource.Id.PerformanceFeeRangeSlider);
	}
}
