/*
 * Shows a position-modified entry in the trade blotter, and its detail layout comes from the view
 * stub named by ViewStubResourceId. OnUpdatePreview writes the title and time directly, and the
 * same fields are also bound. Localize sets the static field captions from MobileStrings, and
 * CreateBindings binds every value, image and background. The item's EnvironmentType alone picks
 * three drawables through separate converters: the card icon, the account badge background and the
 * main image. The action button takes its text, visibility and command from a nested
 * PositionActionViewModel.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    public class PositionModifiedItemViewHolder : RecyclerViewHolderWithViewStub<IPositionModifiedItemViewModel>
    {
        /// <summary>
        /// Layout resource that the base holder uses for this item's view stub.
        /// </summary>
        protected override int ViewStubResourceId => Resource.Layout.recycler_view_item_blotter_position_modified_view_stub;

        public PositionModifiedItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Sets the title and time by plain assignment from the given view model instead of through
        /// the binding set. These two fields therefore get a value through this path as well as
        /// through the bindings below.
        /// </summary>
        protected override void OnUpdatePreview(IPositionModifiedItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        /// <summary>
        /// Fills only the caption views next to each value, after the base localization has run.
        /// The values themselves come from bindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            DirectionTextView.Text = MobileStrings.Direction;
            SymbolTextView.Text = MobileStrings.Symbol;
            QuantityTextView.Text = MobileStrings.Quantity;
            TakeProfitTextView.Text = MobileStrings.TakeProfit;
            StopLossTextView.Text = MobileStrings.StopLoss;
            PositionIdTextView.Text = MobileStrings.PositionID;
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IPositionModifiedItemViewModel>, IPositionModifiedItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // EnvironmentType maps to a background drawable for the icon. The same property also
            // feeds the account badge and the main image below, each through a different
            // converter, so all three visuals follow one property.
            bindingSet.BindBackgroundResourceId(IconView, viewModel => viewModel.EnvironmentType, EnvironmentTypeToCardTypeImageIdConverter.Instance);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);

            bindingSet.BindText(AccountTextView, vm => vm.AccountText);

            bindingSet.BindBackgroundResourceId(AccountTextView, viewModel => viewModel.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);

            bindingSet.BindImageResourceFromId(MainImageView, viewModel => viewModel.EnvironmentType, EnvironmentTypeToBlotterPositionModifiedImageIdConverter.Instance);
            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);

            bindingSet.BindText(DirectionValueTextView, vm => vm.DirectionText);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            // Take profit and stop loss are the only value fields bound through a converter. A
            // null level goes to NullToDashToStringConverter rather than straight to the text
            // view.
            bindingSet.BindText(TakeProfitValueTextView, vm => vm.TakeProfit, NullToDashToStringConverter.Instance);
            bindingSet.BindText(StopLossValueTextView, vm => vm.StopLoss, NullToDashToStringConverter.Instance);
            bindingSet.BindText(PositionIdValueTextView, vm => vm.PositionId);

            // All three button bindings read from PositionActionViewModel. The button's label, its
            // visibility and the command a click runs therefore all come from that one nested view
            // model.
            bindingSet.BindText(ActionButton, vm => vm.PositionActionViewModel.Text)
                .BindVisibility(ActionButton, vm => vm.PositionActionViewModel.IsVisible)
                .BindClick(ActionButton, vm => vm.PositionActionViewModel.Command);
        }

        /// <summary>
        /// Each view property calls FindViewById on every access and caches nothing. Repeated use
        /// in Localize and OnUpdatePreview repeats the lookup each time.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.view_stub_blotter_position_modified_icon);

        private TextView TitleTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_title_text_view);

        private TextView TimeTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_time_text_view);

        private TextView AccountTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_account_text_view);

        private ImageView MainImageView => FindViewById<ImageView>(Resource.Id.view_stub_blotter_position_modified_main_image_view);

        private TextView MainMessageTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_main_message_text_view);

        private TextView DirectionTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_direction_text_view);

        private TextView DirectionValueTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_direction_value_text_view);

        private TextView SymbolTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_symbol_text_view);

        private TextView SymbolValueTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_symbol_value_text_view);

        private TextView QuantityTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_quantity_text_view);

        private TextView QuantityValueTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_quantity_value_text_view);

        private TextView TakeProfitTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_take_profit_text_view);

        private TextView TakeProfitValueTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_take_profit_value_text_view);

        private TextView StopLossTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_stop_loss_text_view);

        private TextView StopLossValueTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_stop_loss_value_text_view);

        private TextView PositionIdTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_position_id_text_view);

        private TextView PositionIdValueTextView => FindTextViewById(Resource.Id.view_stub_blotter_position_modified_position_id_value_text_view);

        private Button ActionButton => FindViewById<Button>(Resource.Id.view_stub_blotter_position_modified_action_button);

        /// <summary>
        /// Shorthand used by the text view properties so they need not repeat the generic type
        /// argument.
        /// </summary>
        private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
    }
}
