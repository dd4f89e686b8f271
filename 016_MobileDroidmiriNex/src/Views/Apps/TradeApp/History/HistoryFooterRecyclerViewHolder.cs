/*
 * Fills the footer row of the history list from a HistoryTabViewModelBase. The realized P/L and
 * total realized P/L values are bound as text, and ValueSignToColorConverter sets the colour of
 * each from the same value. The tab type chooses the caption text and decides whether the total
 * caption and total value are shown. CreateBindings declares the bindings on the supplied set, and
 * Localize writes the fixed captions that are not bound.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Tabs;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class HistoryFooterRecyclerViewHolder : BaseRecyclerViewHolder<HistoryTabViewModelBase>
    {
        public HistoryFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {

        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<HistoryTabViewModelBase>,
            HistoryTabViewModelBase> bindingSet)
        {
            // Each TextView is looked up once here and reused, since each P/L view takes both a
            // text binding and a colour binding.
            var captionView = view.FindViewById<TextView>(Resource.Id.tv_history_footer_total_text_or_caption);
            var realizedPLView = view.FindViewById<TextView>(Resource.Id.tv_history_footer_text);
            var totalCaptionView = view.FindViewById<TextView>(Resource.Id.ClosedPositionCaption);
            var realizedTotalPLView = view.FindViewById<TextView>(Resource.Id.tv_history_footer_total_text);

            bindingSet
                .BindText(realizedPLView, model => model.RealizedPL.Value)
                .BindTextColorResourceId(realizedPLView, vm => vm.RealizedPL.Value, ValueSignToColorConverter.Instance, null)
                .BindText(realizedTotalPLView, model => model.RealizedTotalPL.Value)
                .BindTextColorResourceId(realizedTotalPLView, vm => vm.RealizedTotalPL.Value, ValueSignToColorConverter.Instance, null)
                .BindText(captionView, vm => vm.TabsViewType, ScreenTypeToRealizedTotalPLCaptionTextConverter.Instance)
                .BindVisibility(totalCaptionView, vm => vm.TabsViewType,
                    EqualToVisibleNotEqualToGoneConverter.Instance, TabsViewType.History, null)
                .BindVisibility(realizedTotalPLView, vm => vm.TabsViewType,
                    EqualToVisibleNotEqualToGoneConverter.Instance, TabsViewType.History, null);
        }

        protected override void Localize(View view)
        {
            // The base class localizes first, and the footer-specific captions are assigned after
            // it.
            base.Localize(view);
            // ClosedPositionCaption gets its text only here, while its visibility comes from the
            // binding in CreateBindings.
            view.FindViewById<TextView>(Resource.Id.ClosedPositionCaption).Text = MobileStrings.HistoryTab_TotalRealizedPL;
            view.FindViewById<TextView>(Resource.Id.tv_total_history_may_be_truncated).Text = MobileStrings.HistoryMayBeTruncated;
        }
    }
}
