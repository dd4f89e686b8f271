/*
 * Fills a recycler-view card for a filled market order from an IMarketOrderFilledItemViewModel.
 * ViewStubResourceId names the stub layout, and Localize sets the fixed caption labels. Values
 * reach the views in two ways: OnUpdatePreview copies the title and time once, and CreateBindings
 * keeps them in sync through fluent bindings. Each view property repeats its id lookup on every
 * access instead of holding a reference.
 */
using System;

using Android.Views;
using Android.Widget;

using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    /// <summary>
    /// The generic argument fixes IMarketOrderFilledItemViewModel as the view model type that
    /// OnUpdatePreview receives and that the binding expressions use.
    /// </summary>
    public class MarketOrderFilledItemViewHolder : RecyclerViewHolderWithViewStub<IMarketOrderFilledItemViewModel>
    {
        /// <summary>
        /// Resource id of the stub to inflate.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.BlotterMarketOrderFilledCardView_ViewStub;

        public MarketOrderFilledItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Writes the title and time straight into their views, without bindings; CreateBindings
        /// also binds these two properties, so both paths show the same values.
        /// </summary>
        protected override void OnUpdatePreview(IMarketOrderFilledItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        /// <summary>
        /// Runs the base step first, then gives the four caption labels their localized text; the
        /// matching value labels are filled by bindings instead.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            DirectionTextView.Text = MobileStrings.Direction;
            SymbolTextView.Text = MobileStrings.Symbol;
            QuantityTextView.Text = MobileStrings.Quantity;
            PositionIdTextView.Text = MobileStrings.PositionID;
        }

        /// <summary>
        /// Runs the base bindings first, then adds this card's own bindings to the same set.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IMarketOrderFilledItemViewModel>, IMarketOrderFilledItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // EnvironmentType feeds three converters, one each for the icon background, the
            // account label background and the image, so this one property switches the card's
            // look. TradeSideToStringConverter turns TradeSide into text, and PositionId is bound
            // with its converter passed as null.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCardTypeImageIdConverter.Instance)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(AccountTextView, vm => vm.AccountText)
                .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance)
                .BindImageResourceFromId(WatchAndMoneyImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterMarketOrderImageIdConverter.Instance)
                .BindText(MainMessageTextView, vm => vm.MainMessageText)
                .BindText(DirectionValueTextView, vm => vm.TradeSide, converter: TradeSideToStringConverter.Instance)
                .BindText(SymbolValueTextView, vm => vm.SymbolName)
                .BindText(QuantityValueTextView, vm => vm.QuantityValueText)
                .BindText(PositionIdValueTextView, vm => vm.PositionId, converter: null);

            // The details button takes its visibility, text and click command from the nested
            // PositionActionViewModel, so all three change together with that one object.
            bindingSet.BindVisibility(ShowDetailsButton, vm => vm.PositionActionViewModel.IsVisible)
                .BindText(ShowDetailsButton, vm => vm.PositionActionViewModel.Text)
                .BindClick(ShowDetailsButton, vm => vm.PositionActionViewModel.Command);
        }

        /// <summary>
        /// Expression-bodied, so each read calls FindViewById again; nothing here keeps the found
        /// view.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.marketOrderBackgroundImageView);
        private TextView TitleTextView => FindTextViewById(Resource.Id.marketOrderTitleTextView);
        private TextView TimeTextView => FindTextViewById(Resource.Id.marketOrderTimeTextView);
        private TextView AccountTextView => FindTextViewById(Resource.Id.marketOrderAccountTextView);
        private ImageView WatchAndMoneyImageView => FindViewById<ImageView>(Resource.Id.marketOrderWatchAndMoneyImageView);
        private TextView MainMessageTextView => FindTextViewById(Resource.Id.marketOrderCreatedMessageTextView);
        private TextView DirectionTextView => FindTextViewById(Resource.Id.marketOrderDirectionTitleTextView);
        private TextView DirectionValueTextView => FindTextViewById(Resource.Id.marketOrderDirectionValueTextView);
        private TextView SymbolTextView => FindTextViewById(Resource.Id.marketOrderSymbolTitleTextView);
        private TextView SymbolValueTextView => FindTextViewById(Resource.Id.marketOrderSymbolValueTextView);
        private TextView QuantityTextView => FindTextViewById(Resource.Id.marketOrderQuantityTitleTextView);
        private TextView QuantityValueTextView => FindTextViewById(Resource.Id.marketOrderQuantityValueTextView);
        private TextView PositionIdTextView => FindTextViewById(Resource.Id.marketOrderPositionIdTitleTextView);
        private TextView PositionIdValueTextView => FindTextViewById(Resource.Id.marketOrderPositionIdValueTextView);
        private Button ShowDetailsButton => FindViewById<Button>(Resource.Id.marketOrderShowDetailsButton);

        /// <summary>
        /// Shorthand for FindViewById with TextView as the type, used by the text-label properties
        /// above.
        /// </summary>
        private TextView FindTextViewById(Int32 id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
