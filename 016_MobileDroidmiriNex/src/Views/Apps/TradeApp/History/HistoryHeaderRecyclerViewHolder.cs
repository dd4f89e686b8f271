/*
 * Sets the column captions of the history list header. There are no bindings, only fixed texts
 * written in Localize after the base class has localized the view.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Localization;
using LocalizedStrings = Mobile.LocalizedStrings;
using Mobile.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class HistoryHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        public HistoryHeaderRecyclerViewHolder(View itemView, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The symbol caption comes from the IBrokerSpecificStringsProvider resolved through
            // RootResolver, unlike the other columns, which read MobileStrings directly.
            view.FindViewById<TextView>(Resource.Id.text_symbol).Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            view.FindViewById<TextView>(Resource.Id.text_size).Text = LocalizedStrings.MobileStrings.Size;
            view.FindViewById<TextView>(Resource.Id.text_side).Text = LocalizedStrings.MobileStrings.Side;
            view.FindViewById<TextView>(Resource.Id.text_pl).Text = LocalizedStrings.MobileStrings.NetPL;
            // FindViewById returns null when the inflated layout has no such view, so the opening
            // and closing time captions are written only for layouts that contain them.
            var openingTimeHeader = view.FindViewById<TextView>(Resource.Id.text_history_opening_time_header);
            if (openingTimeHeader != null)
            {
                openingTimeHeader.Text = LocalizedStrings.MobileStrings.OpeningTime;
            }
            var closingTimeHeader = view.FindViewById<TextView>(Resource.Id.text_history_closing_time_header);
            if (closingTimeHeader != null)
            {
                closingTimeHeader.Text = LocalizedStrings.MobileStrings.ClosingTime;
            }
        }
    }
}
