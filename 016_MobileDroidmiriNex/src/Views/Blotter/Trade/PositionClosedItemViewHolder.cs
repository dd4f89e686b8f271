/*
 * Fills a blotter card for a closed position by overriding three hooks of its generic base class.
 * The preview hook writes the title and time straight into their views, the localize hook sets the
 * fixed captions from MobileStrings, and the binding hook ties every value view, image and the
 * action button to properties of IPositionClosedItemViewModel. Views are looked up by resource id
 * on every property read, since each view property is expression-bodied and nothing is cached. The
 * ids come from two groups, CardView and DeferView, and ViewStubResourceId hands the base class
 * the stub resource id.
 */
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    public class PositionClosedItemViewHolder: RecyclerViewHolderWithViewStub<IPositionClosedItemViewModel>
    {
        /// <summary>
        /// A getter-only auto-property, so the resource id is assigned once per instance and cannot
        /// change afterwards.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.BlotterPositionClosedCardView_ViewStub;

        public PositionClosedItemViewHolder(Android.Views.View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Writes the same two values that the title and time bindings later carry, without going
        /// through a binding; a null TimeViewModel would throw a NullReferenceException here.
        /// </summary>
        protected override void OnUpdatePreview(IPositionClosedItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }
        
        protected override void Localize()
        {
            // Runs the base localization first and then adds this card's own captions on top of
            // whatever the base sets.
            base.Localize();
            
            DirectionTextView.Text = MobileStrings.Direction;
            SymbolTextView.Text = MobileStrings.Symbol;
            QuantityTextView.Text = MobileStrings.Quantity;
            TakeProfitTextView.Text = MobileStrings.TakeProfit;
            StopLossTextView.Text = MobileStrings.StopLoss;
            PositionIdTextView.Text = MobileStrings.PositionID;
            // The net profit caption reuses the backtesting view's string rather than a
            // blotter-specific one.
            NetProfitTextView.Text = MobileStrings.BacktestingView_NetProfit;
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IPositionClosedItemViewModel>, IPositionClosedItemViewModel> bindingSet)
        {
            // Keeps the base class's bindings before adding this card's own.
            base.CreateBindings(bindingSet);
            // EnvironmentType drives three visuals through three separate converters: this icon
            // background, the account label background and the main image.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCardTypeImageIdConverter.Instance);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(AccountTextView, vm => vm.AccountText);
            bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);
            bindingSet.BindImageResourceFromId(MainImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterPositionClosedImageIdConverter.Instance);
            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);
            bindingSet.BindText(DirectionValueTextView, vm => vm.DirectionText);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            // Take profit and stop loss alone among the value fields go through
            // NullToDashToStringConverter instead of binding text directly.
            bindingSet.BindText(TakeProfitValueTextView, vm => vm.TakeProfit, NullToDashToStringConverter.Instance);
            bindingSet.BindText(StopLossValueTextView, vm => vm.StopLoss, NullToDashToStringConverter.Instance);
            bindingSet.BindText(PositionIdValueTextView, vm => vm.PositionId);
            // The button's caption and its click command both come from the view model, so the
            // action can change per item.
            bindingSet.BindText(ActionButton, vm => vm.ActionText);
            bindingSet.BindClick(ActionButton, vm => vm.ActionCommand);
            // NetProfitValueTextView gets two bindings to different properties: the color comes
            // from NetProfit through ValueSignToColorConverter, while the text shown is
            // NetProfitWithDepositCurrency.
            bindingSet.BindTextColorResourceId(NetProfitValueTextView, vm => vm.NetProfit, Mobile.Droid.miriNex.Converters.ValueSignToColorConverter.Instance);
            bindingSet.BindText(NetProfitValueTextView, vm => vm.NetProfitWithDepositCurrency);
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access, so repeated reads inside
        /// one method repeat the lookup.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.BlotterPositionClosedCardView_IconView);
        private TextView TitleTextView => FindTextViewById(Resource.Id.BlotterPositionClosedCardView_TitleTextView);
        private TextView TimeTextView => FindTextViewById(Resource.Id.BlotterPositionClosedCardView_TimeTextView);
        private TextView AccountTextView => FindTextViewById(Resource.Id.BlotterPositionClosedCardView_AccountTextView);
        private ImageView MainImageView => FindViewById<ImageView>(Resource.Id.BlotterPositionClosedDeferView_ImageView);
        private TextView MainMessageTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_MainMessageTextView);
        private TextView DirectionTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_DirectionTextView);
        private TextView DirectionValueTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_DirectionValueTextView);
        private TextView SymbolTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_SymbolTextView);
        private TextView SymbolValueTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_SymbolValueTextView);
        private TextView QuantityTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_QuantityTextView);
        private TextView QuantityValueTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_QuantityValueTextView);
        private TextView TakeProfitTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_TakeProfitTextView);
        private TextView TakeProfitValueTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_TakeProfitValueTextView);
        private TextView StopLossTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_StopLossTextView);
        private TextView StopLossValueTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_StopLossValueTextView);
        private TextView PositionIdTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_PositionIdTextView);
        private TextView PositionIdValueTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_PositionIdValueTextView);
        private TextView NetProfitTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_NetProfitTextView);
        private TextView NetProfitValueTextView => FindTextViewById(Resource.Id.BlotterPositionClosedDeferView_NetProfitValueTextView);
        private Button ActionButton => FindViewById<Button>(Resource.Id.BlotterPositionClosedDeferView_Button);

        /// <summary>
        /// Shorthand for FindViewById&lt;TextView&gt;, used by every text view property above.
        /// </summary>
        private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
    }
}
