/*
 * Binds one row of the history list to an IDealViewModel. Symbol state and trade side pick image
 * resources, and symbol name, size and net P/L fill text views. Opening and closing times are
 * bound only when the row layout has their views, and tapping the row runs ShowDealDetailsCommand.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class HistoryRecyclerViewHolder : BaseRecyclerViewHolder<IDealViewModel>
    {
        public HistoryRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {

        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IDealViewModel>, IDealViewModel> bindingSet)
        {
            // The base bindings go into the same set first, and the row bindings below are
            // appended to it.
            base.CreateBindings(view, bindingSet);

            var symbolImage = view.FindViewById<ImageView>(Resource.Id.img_symbol);
            var sideImage = view.FindViewById<ImageView>(Resource.Id.img_buy_sell);

            bindingSet
                .BindImageResourceFromId(symbolImage, vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance)
                .BindImageResourceFromId(sideImage, vm => vm.Side, TradeSideToImageIdConverter.Instance);

            // Kept in a variable because net P/L drives both the text and, through
            // ValueSignToColorConverter, the text colour.
            var netPLView = view.FindViewById<TextView>(Resource.Id.text_history_net_pl);
            bindingSet
                .BindText(view.FindViewById<TextView>(Resource.Id.text_history_symbol), vm => vm.SymbolName)
                .BindText(view.FindViewById<TextView>(Resource.Id.text_volume), vm => vm.FormattedSize.Value)
                .BindText(netPLView, vm => vm.NetPL)
                .BindTextColorResourceId(netPLView, vm => vm.NetPL, ValueSignToColorConverter.Instance, null);

            var openedTimeView = view.FindViewById<TextView>(Resource.Id.text_history_opening_time);
            // This matches the null checks in the header holder: a layout without this view gets
            // no time binding.
            if (openedTimeView != null)
            {
                bindingSet.BindText(openedTimeView, vm => vm.OpeningTime.Value);
            }
            var closedTimeView = view.FindViewById<TextView>(Resource.Id.text_history_closing_time);
            if (closedTimeView != null)
            {
                bindingSet.BindText(closedTimeView, vm => vm.ClosingTime.Value);
            }
            // The click is bound on the whole row view rather than on one child, so a tap anywhere
            // on the row runs the command.
            bindingSet.BindClick(view, vm => vm.ShowDealDetailsCommand);
        }
    }
}
