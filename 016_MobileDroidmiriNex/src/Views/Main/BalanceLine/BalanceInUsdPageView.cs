/*
 * Shows an account's balance, equity, net profit and gross profit in USD, with each value text
 * bound to the page view model and both profit values coloured by their sign. Value texts come
 * from bindings, while the header texts are written directly in Localize, each as a localized
 * label, a line break and "(USD)".
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Main.BalanceLine;
using MvvmCross.Binding.BindingContext;
using static System.Environment;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Register("ctrader.BalanceInUsdPageView")]
    public class BalanceInUsdPageView : BindableConstraintView<BalanceInUsdPageView, IBalanceInUsdPageViewModel>
    {
        public BalanceInUsdPageView(Context context, IAttributeSet attrs) : base(context, attrs)
        { }

        protected override int LayoutId => Resource.Layout.view_balance_in_usd_page;

        /// <summary>
        /// Each of these view properties calls FindViewById on every access instead of caching the
        /// view, so it can only find a view once the layout has been inflated into this view.
        /// </summary>
        private TextView NetProfitValueTextView => FindViewById<TextView>(Resource.Id.view_balance_in_usd_page_pl_value_textView);
        private TextView GrossProfitValueTextView => FindViewById<TextView>(Resource.Id.view_balance_in_usd_page_gross_pl_value_textView);
        private TextView BalanceValue=> FindViewById<TextView>(Resource.Id.view_balance_in_usd_page_balance_value_textView);
        private TextView EquityValue => FindViewById<TextView>(Resource.Id.view_balance_in_usd_page_equity_value_textView);
        private TextView BalanceHeader => FindViewById<TextView>(Resource.Id.view_balance_in_usd_page_balance_label_textView);
        private TextView EquityHeader => FindViewById<TextView>(Resource.Id.view_balance_in_usd_page_equity_label_textView);       
        private TextView NetProfitHeader => FindViewById<TextView>(Resource.Id.view_balance_in_usd_page_pl_label_textView);
        private TextView GrossProfitHeader => FindViewById<TextView>(Resource.Id.view_balance_in_usd_page_gross_pl_label_textView);

        /// <summary>
        /// ProfitSignToColorConverter turns the NetProfitSign and GrossProfitSign values into a
        /// colour resource id for each profit text. The culture binding ties this view to the view
        /// model's CurrentCulture.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BalanceInUsdPageView, IBalanceInUsdPageViewModel> bindingSet)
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
            // NewLine splits each header over two lines, for example the balance label on the
            // first line and "(USD)" on the second.
            BalanceHeader.Text = $"{MobileStrings.Balance}{NewLine}(USD)";
            EquityHeader.Text = $"{MobileStrings.Equity}{NewLine}(USD)";
            NetProfitHeader.Text = $"{MobileStrings.BalanceLine_NetPL}{NewLine}(USD)";
            
            // Unlike the other three headers, the gross profit label comes from
            // IBrokerSpecificStringsProvider instead of MobileStrings. The provider is resolved
            // from the container each time Localize runs.
            var provider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();

            GrossProfitHeader.Text = $"{provider.BalanceLine_GrossPnL}{NewLine}(USD)";
        }
    }
}
