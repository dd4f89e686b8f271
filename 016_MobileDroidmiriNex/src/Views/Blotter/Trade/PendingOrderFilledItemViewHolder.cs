/*
 * Fills one card for a filled pending order in a recycler list. OnUpdatePreview writes title and
 * time directly, and Localize sets the fixed label captions. CreateBindings ties the text, the
 * images and the details button to the item view model. One EnvironmentType value drives three
 * visuals: the icon background, the account background and the main image, each through its own
 * converter. Views are found by resource id, and each property repeats that lookup on every read.
 */
using Android.Views;
using Android.Widget;
using Common.ViewModels.ValueSources;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items.Trade;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    public class PendingOrderFilledItemViewHolder : RecyclerViewHolderWithViewStub<IPendingOrderFilledItemViewModel>
    {
        /// <summary>
        /// Tells the base class which view stub holds this card's body.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.pendingOrderFilledBodyViewStub;

        /// <summary>
        /// Adds no setup of its own; the view and binding context go straight to the base class.
        /// </summary>
        public PendingOrderFilledItemViewHolder(
            View view,
            IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Reads title and time once, with no binding, so TimeViewModel must not be null here. The
        /// same values are bound again in CreateBindings, so both paths must stay in step.
        /// </summary>
        protected override void OnUpdatePreview(IPendingOrderFilledItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            // The direction and order type label gets the plain order type caption, while its
            // value view below shows the combined DirectionAndOrderTypeText.
            base.Localize();
            DirectionAndOrderTypeTextView.Text = MobileStrings.OrderType;
            SymbolTextView.Text = MobileStrings.Symbol;
            QuantityTextView.Text = MobileStrings.Quantity;
            OrderIdTextView.Text = MobileStrings.OrderId;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IPendingOrderFilledItemViewModel>, IPendingOrderFilledItemViewModel> bindingSet)
        {
            // The base bindings are set up before the ones added here.
            base.CreateBindings(bindingSet);

            // The icon's background, not its image, is chosen from EnvironmentType by the card
            // type converter.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCardTypeImageIdConverter.Instance);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(AccountTextView, vm => vm.AccountText);
            // The account background follows EnvironmentType rather than the account text.
            bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);

            // Unlike the icon, the main picture is set as the image's source, from a resource id
            // that a third converter derives from the same EnvironmentType.
            bindingSet.BindImageResourceFromId(MainImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterPendingOrderImageIdConverter.Instance);

            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);
            bindingSet.BindText(DirectionAndOrderTypeValueTextView, vm => vm.DirectionAndOrderTypeText);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            bindingSet.BindText(OrderIdValueTextView, vm => vm.OrderId);

            // Visibility, caption and tap action all come from the one PositionActionViewModel.
            // Hiding it removes the button, but its text and command stay bound.
            bindingSet.BindVisibility(ShowDetailsTextView, vm => vm.PositionActionViewModel.IsVisible);
            bindingSet.BindText(ShowDetailsTextView, vm => vm.PositionActionViewModel.Text);
            bindingSet.BindClick(ShowDetailsTextView, vm => vm.PositionActionViewModel.Command);
        }

        /// <summary>
        /// Each view property here runs a new lookup on every read instead of holding the view.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.pendingOrderFilledBodyViewStubImgIcon);

        private TextView TitleTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewTitle);

        private TextView TimeTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewTime);

        private TextView AccountTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewAccount);

        private ImageView MainImageView => FindViewById<ImageView>(Resource.Id.pendingOrderFilledBodyViewStubMainImage);

        private TextView MainMessageTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewMainMessage);

        private TextView DirectionAndOrderTypeTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewOrderType);

        private TextView DirectionAndOrderTypeValueTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewOrderTypeValue);

        private TextView SymbolTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewSymbol);

        private TextView SymbolValueTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewSymbolValue);

        private TextView QuantityTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewQuantity);

        private TextView QuantityValueTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewQuantityValue);

        private TextView OrderIdTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewOrderId);

        private TextView OrderIdValueTextView => FindTextViewById(Resource.Id.pendingOrderFilledBodyViewStubTextViewOrderIdValue);

        /// <summary>
        /// Despite its name, this property is looked up as a Button, and CreateBindings uses it as
        /// the details action.
        /// </summary>
        private Button ShowDetailsTextView => FindViewById<Button>(Resource.Id.pendingOrderFilledBodyViewStubButtonShowDetails);

        /// <summary>
        /// Narrows the generic lookup to TextView so each property only has to supply an id.
        /// </summary>
        private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
    }
}
