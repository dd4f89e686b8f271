/*
 * Fills one rejected-order card in a recycler list. OnUpdatePreview writes the title and time
 * directly onto their text views. Localize puts fixed captions on the label views, and
 * CreateBindings wires each value view, the account background and the details button to the item
 * view model. Every view is found by resource id, and each property repeats that lookup on every
 * read instead of keeping the view.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.Blotter.Items.Trade;
using Android.Widget;

using Mobile.Droid.miriNex.Extensions;
using Common.ViewModels.ValueSources;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    public class OrderRejectedItemViewHolder : RecyclerViewHolderWithViewStub<IOrderRejectedItemViewModel>
    {
        /// <summary>
        /// Tells the base class which view stub holds this card's body.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.orderRejectedBodyViewStub;

        /// <summary>
        /// Adds no setup of its own; the view and binding context go straight to the base class.
        /// </summary>
        public OrderRejectedItemViewHolder(
            View view,
            IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Sets title and time without a binding, reading them once at call time, so TimeViewModel
        /// must not be null here. CreateBindings binds the same two values, so a change to either
        /// path needs the same change in the other to keep the shown text consistent.
        /// </summary>
        protected override void OnUpdatePreview(IOrderRejectedItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            // Base captions go first. Only the label views get fixed strings here, while each
            // matching value view is filled by a binding below.
            base.Localize();
            OrderTypeTextView.Text = MobileStrings.OrderType;
            SymbolTextView.Text = MobileStrings.Symbol;
            QuantityTextView.Text = MobileStrings.Quantity;
            OrderIdTextView.Text = MobileStrings.OrderId;
            RejectReasonTextView.Text = MobileStrings.RejectReason;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IOrderRejectedItemViewModel>, IOrderRejectedItemViewModel> bindingSet)
        {
            // The base bindings are set up before the ones added here.
            base.CreateBindings(bindingSet);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(AccountTextView, vm => vm.AccountText);
            // The account background follows EnvironmentType, not the account text; the shared
            // converter instance maps each environment value to a background resource id.
            bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);

            // Each value view below sits next to a label captioned in Localize, such as the order
            // type value beside the order type label.
            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);
            bindingSet.BindText(OrderTypeValueTextView, vm => vm.OrderTypeString);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            bindingSet.BindText(OrderIdValueTextView, vm => vm.OrderId);
            bindingSet.BindText(RejectReasonValueTextView, vm => vm.RejectReasonText);
            // The button's caption and its tap action both come from the view model, so the text
            // and ShowDetailsCommand can change without touching this class.
            bindingSet.BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
            bindingSet.BindClick(ShowDetailsButton, vm => vm.ShowDetailsCommand);
        }

        /// <summary>
        /// Being expression-bodied, this and every view property below runs a new lookup on each
        /// read, so Localize and CreateBindings each search for their views again.
        /// </summary>
        private TextView TitleTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewTitle);

        private TextView TimeTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewTime);

        private TextView AccountTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewAccount);

        private TextView MainMessageTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewMainMessage);

        private TextView OrderTypeTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewOrderType);

        private TextView OrderTypeValueTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewOrderTypeValue);

        private TextView SymbolTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewSymbol);

        private TextView SymbolValueTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewSymbolValue);

        private TextView QuantityTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewQuantity);

        private TextView QuantityValueTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewQuantityValue);

        private TextView OrderIdTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewOrderId);

        private TextView OrderIdValueTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewOrderIdValue);

        private TextView RejectReasonTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewRejectReason);

        private TextView RejectReasonValueTextView => FindTextViewById(Resource.Id.orderRejectedBodyViewStubTextViewRejectReasonValue);

        private Button ShowDetailsButton => FindViewById<Button>(Resource.Id.orderRejectedBodyViewStubButtonShowDetails);

        /// <summary>
        /// Narrows the generic lookup to TextView so each property only has to supply an id.
        /// </summary>
        private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
    }
}
