/*
 * Shows the balance page of the balance line. Balance, equity, net profit and gross profit values
 * are bound from the view model, and each profit value is coloured according to its sign. Localize
 * fills in the headers; the gross profit header text comes from a broker-specific strings provider
 * rather than from MobileStrings.
 */
using Android.Content;
using Android.Util;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Main.BalanceLine;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Android.Runtime.Register("mirinex.BalancePageView")]
    public class BalancePageView :
        BindableConstraintView<BalancePageView, IBalancePageViewModel>
    {
        public BalancePageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.currencyView_balance;

		/// <summary>
		/// Value views are only bound, and header views only receive text in Localize; every read
		/// repeats the id lookup.
		/// </summary>
		private Android.Widget.TextView NetProfitValueTextView => FindViewById<Android.Widget.TextView>(Resource.Id.netProfitValueTextView);
		private Android.Widget.TextView GrossProfitValueTextView => FindViewById<Android.Widget.TextView>(Resource.Id.grossProfitValueTextView);

		private Android.Widget.TextView BalanceValue => FindViewById<Android.Widget.TextView>(Resource.Id.balanceValue);
		private Android.Widget.TextView EquityValue => FindViewById<Android.Widget.TextView>(Resource.Id.equityValue);
        private Android.Widget.TextView BalanceHeader => FindViewById<Android.Widget.TextView>(Resource.Id.balanceHeader);
        private Android.Widget.TextView EquityHeader => FindViewById<Android.Widget.TextView>(Resource.Id.equityHeader);

        private Android.Widget.TextView NetProfitHeader => FindViewById<Android.Widget.TextView>(Resource.Id.netProfitHeader);
		private Android.Widget.TextView GrossProfitHeader => FindViewById<Android.Widget.TextView>(Resource.Id.grossProfitHeader);

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BalancePageView, IBalancePageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
	            .BindText(BalanceValue, vm => vm.Balance)
	            .BindText(EquityValue, vm => vm.Equity)
	            .BindText(NetProfitValueTextView, vm => vm.NetProfit)
	            .BindTextColorResourceId(NetProfitValueTextView, vm => vm.NetProfitSign, ProfitSignToColorConverter.Instance)
	            .BindText(GrossProfitValueTextView, vm => vm.GrossProfit)
	            .BindTextColorResourceId(GrossProfitValueTextView, vm => vm.GrossProfitSign, ProfitSignToColorConverter.Instance)
				.BindCurrentCulture(this, vm => vm.CurrentCulture);
        }


		protected override void Localize()
		{
		    this.BalanceHeader.Text = MobileStrings.Balance;
		    this.EquityHeader.Text = MobileStrings.Equity;
            this.NetProfitHeader.Text = MobileStrings.BalanceLine_NetPL;
		    // The provider is resolved from RootResolver.Instance on every call, because the
		    // constructor only receives a context and attributes.
		    var brokerSpecificStringsProvider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();
            this.GrossProfitHeader.Text = brokerSpecificStringsProvider.BalanceLine_GrossPnL;
        }
    }
}
