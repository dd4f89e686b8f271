/*
 * Shows the trading sessions page: prefix, sessions and time text are bound from the view model,
 * and the time header is filled from MobileStrings. It keeps no accessor properties and looks up
 * each text view by id inline.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Main.BalanceLine;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Android.Runtime.Register("mirinex.TradingSessionsPageView")]
    public class TradingSessionsPageView :
        BindableView<TradingSessionsPageView, ITradingSessionsPageViewModel>
    {
        public TradingSessionsPageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.currencyView_tradingSessions;
        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<TradingSessionsPageView, ITradingSessionsPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The prefix is bound from the view model rather than set in Localize, so it can
            // change along with the sessions value.
            bindingSet
				.BindText(FindViewById<Android.Widget.TextView>(Resource.Id.tradingSessionsPrefix), vm => vm.TradingSessionsPrefix)
                .BindText(FindViewById<Android.Widget.TextView>(Resource.Id.tradingSessionsValueTextView), vm => vm.TradingSessions)
                .BindText(FindViewById<Android.Widget.TextView>(Resource.Id.timeValueTextView), vm => vm.Time)
                .BindCurrentCulture(this, vm => vm.CurrentCulture);
        }
        
        protected override void Localize()
        {
            // The time header is the page's only fixed text.
            FindViewById<Android.Widget.TextView>(Resource.Id.timeHeaderTextView).Text = Mobile.LocalizedStrings.MobileStrings.Time;
        }
    }
}
