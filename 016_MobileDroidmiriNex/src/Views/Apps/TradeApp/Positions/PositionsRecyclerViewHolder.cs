/*
 * Binds one position row of a recycler list to an IPositionViewModel through the fluent binding
 * set that the base holder passes to CreateBindings. The row shows the symbol status icon, symbol
 * name, size, side icon and net profit, with the profit's text colour driven by its sign. It also
 * wires a close icon and a click on the whole row to commands. Two text views are bound only when
 * the inflated layout contains them, so layouts that lack them can share this holder. Child views
 * are located by resource id through properties that are read while the bindings are built.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Common.Domain.Trade;
using Common.ViewModels.ValueSources;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class PositionsRecyclerViewHolder : BaseRecyclerViewHolder<IPositionViewModel>
    {
        public PositionsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context,
            int? backgroundColorId = null)
            : base(itemView, context)
        {
            // When no id is given, the item view keeps the background its layout defines;
            // otherwise the nullable id is cast and applied as the background resource.
            if (backgroundColorId != null)
            {
                itemView.SetBackgroundResource((int)backgroundColorId);
            }
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPositionViewModel>, IPositionViewModel> bindingSet)
        {
            // The image is not bound to a stored id: a converter maps
            // SymbolStatus.Value.SymbolState to an image resource id, and the same pattern is used
            // for the trade side.
            bindingSet.BindImageResourceFromId(SymbolStatusImageView, vm => vm.SymbolStatus.Value.SymbolState,
                    SymbolStateToImageIdConverter.Instance)
                .BindText(SymbolNameTextView, vm => vm.SymbolName);

            bindingSet.BindText(SizeTextView, vm => vm.FormattedSize.Value)
                .BindImageResourceFromId(SideImageView, vm => vm.Side, TradeSideToImageIdConverter.Instance)
                .BindText(ProfitTextView, vm => vm.NetProfit);

            // ProfitTextView carries two bindings: its text comes from NetProfit, and its colour
            // comes from NetProfitSign through a custom target binding that sets a colour resource
            // id chosen by the converter.
            bindingSet.Bind(ProfitTextView)
                .ForTargetBindingFactory(v => new TextViewTextColorResourceIdBinding(v))
                .To(vm => vm.NetProfitSign)
                .WithConversion(ProfitSignToColorConverter.Instance, null);

            // Bound only when the lookup returns a view, so a layout without price_text_view still
            // binds its other fields.
            if (LandscapeOrientationPriceTextView != null)
            {
                bindingSet
                    .BindText(LandscapeOrientationPriceTextView, vm => vm.Price);
            }

            if (LandscapeOrientationEntryTimeTextView != null)
            {
                // The date format string reaches the converter as its parameter, giving
                // hour:minute followed by day.month.year.
                bindingSet
                    .BindText(LandscapeOrientationEntryTimeTextView, vm => vm.EntryTime.Value,
                        ValueToFormattedStringOrDashConverter.Instance, "{0:HH:mm dd.MM.yyyy}");
            }

            // The close icon and the row itself trigger different commands; the row click is bound
            // on the holder's root view passed into this method.
            bindingSet.BindClick(CloseButtonImageView, vm => vm.CloseWithDialogCommand)
                .BindClick(view, vm => vm.ShowPositionDetailsCommand);
        }

        /// <summary>
        /// Each property performs a fresh FindViewById on every read and caches nothing.
        /// </summary>
        private ImageView SymbolStatusImageView => FindViewById<ImageView>(Resource.Id.symbol_status_image_view);
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbol_name_text_view);
        private TextView SizeTextView => FindViewById<TextView>(Resource.Id.size_text_view);
        private ImageView SideImageView => FindViewById<ImageView>(Resource.Id.side_image_view);
        private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.profit_text_view);
        private TextView LandscapeOrientationPriceTextView => FindViewById<TextView>(Resource.Id.price_text_view);
        private TextView LandscapeOrientationEntryTimeTextView => FindViewById<TextView>(Resource.Id.entry_time_text_view);
        private ImageView CloseButtonImageView => FindViewById<ImageView>(Resource.Id.close_button_imageview);
    }
}
