/*
 * Hosts the balance line strip, a layout with five page views and a dots indicator, all driven by
 * one view model. A tap anywhere on the strip runs the view model's command to move to the next
 * page. The view model's State then decides which page is visible. Each page gets its own child
 * view model as its data context, and the dots indicator shows the tab count and the selected
 * index.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Main.BalanceLine;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view as mirinex.BalanceLineView, so
    /// renaming it breaks any layout that inflates it.
    /// </summary>
    [Android.Runtime.Register("mirinex.BalanceLineView")]
    public class BalanceLineView : BindableConstraintView<BalanceLineView, IBalanceLineViewModel>
    {
        public BalanceLineView(Context context, IAttributeSet attrs): base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.currencyView;
        
        /// <summary>
        /// Each accessor repeats the FindViewById lookup on every read and yields null if the
        /// inflated layout lacks that id.
        /// </summary>
        private TradingSessionsPageView TradingSessionsPageView => FindViewById<TradingSessionsPageView>(Resource.Id.tradingSessionsPageView);
        private BonusesPageView BonusesPageView => FindViewById<BonusesPageView>(Resource.Id.bonusesPageView);
        private FreeMarginPageView FreeMarginPageView => FindViewById<FreeMarginPageView>(Resource.Id.freeMarginPageView);
        private BalancePageView BalancePageView => FindViewById<BalancePageView>(Resource.Id.balancePageView);
        private BalanceInUsdPageView BalanceInUsdPageView => FindViewById<BalanceInUsdPageView>(Resource.Id.balanceInUsdPageView);
	    private DotsIndicatorControl DotsIndicatorControl => FindViewById<DotsIndicatorControl>(Resource.Id.dotsIndicatorControl);
        
		protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BalanceLineView, IBalanceLineViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Every page is paired with its own BalanceLineState value as the converter parameter,
			// so which page shows is decided by comparing that value with State. The data-context
			// bindings hand each page its child view model, and the dots indicator reads TabsCount
			// and SelectedTabIndex.
			bindingSet
				.BindClickWithoutCanExecuteSubscription(this, vm => vm.SwitchToNextPageCommand)
				.BindVisibility(BalancePageView, vm => vm.State, Converters.EqualToVisibleNotEqualToInvisibleConverter.Instance, BalanceLineState.BalancePage)
				.BindVisibility(BalanceInUsdPageView, vm => vm.State, Converters.EqualToVisibleNotEqualToInvisibleConverter.Instance, BalanceLineState.BalanceInUsdPage)
				.BindVisibility(FreeMarginPageView, vm => vm.State, Converters.EqualToVisibleNotEqualToInvisibleConverter.Instance, BalanceLineState.FreeMarginPage)
				.BindVisibility(TradingSessionsPageView, vm => vm.State, Converters.EqualToVisibleNotEqualToInvisibleConverter.Instance, BalanceLineState.TradingSessionsPage)
				.BindVisibility(BonusesPageView, vm => vm.State, Converters.EqualToVisibleNotEqualToInvisibleConverter.Instance, BalanceLineState.BonusesPage)
				.BindDataContext(BalancePageView, vm => vm.BalancePageViewModel)
				.BindDataContext(BalanceInUsdPageView, vm => vm.BalanceInUsdPageViewModel)
				.BindDataContext(FreeMarginPageView, vm => vm.FreeMarginPageViewModel)
				.BindDataContext(TradingSessionsPageView, vm => vm.TradingSessionsPageViewModel)
				.BindDataContext(BonusesPageView, vm => vm.BonusesPageViewModel)
                .BindProperty(DotsIndicatorControl, v => v.DotsCount, vm => vm.TabsCount)
	            .BindOneWay(DotsIndicatorControl, (v, value) => v.ActiveDotIndex = value, vm => vm.SelectedTabIndex);
		}
    }
}
