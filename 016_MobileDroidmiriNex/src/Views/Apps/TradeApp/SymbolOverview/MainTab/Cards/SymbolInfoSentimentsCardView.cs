/*
 * Shows a market-sentiment card in which a two-sided percentage control gets the sell share on its
 * left and the buy share on its right, with a localized title.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Strings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Register gives this view the Java class name used when a layout refers to it.
    /// </summary>
    [Register("ctrader.SymbolInfoSentimentsCardView")]
    public class SymbolInfoSentimentsCardView : BindableView<SymbolInfoSentimentsCardView, ISymbolOverviewSentimentsCardViewModel>
    {
        public SymbolInfoSentimentsCardView(Context context) : base(context) {}
        public SymbolInfoSentimentsCardView(Context context, IAttributeSet attrs) : base(context, attrs) {}

        protected override int LayoutId => Resource.Layout.symbol_info_sentiments_card_view;

        /// <summary>
        /// The control is found once, and both of its sides are bound to it.
        /// </summary>
        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolInfoSentimentsCardView, ISymbolOverviewSentimentsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            var percentageControl = FindViewById<TwoSidePercentageControl>(Resource.Id.percentageControl);
            // The sell percentage goes to the left side and the buy percentage to the right side.
            // Swapping them would reverse the sides shown.
            bindingSet.Bind(percentageControl).For(control => control.LeftPercentage).To(vm => vm.SellPercentage);
            bindingSet.Bind(percentageControl).For(control => control.RightPercentage).To(vm => vm.BuyPercentage);
        }

        /// <summary>
        /// The title is set from the localized string table and is not bound.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            FindViewById<TextView>(Resource.Id.cardTitleTextView).Text = Strings.Chart_MarketSentiment;
        }
    }
}
