/*
 * Shows a deposit entry in the blotter list inside a holder whose content sits behind a view stub,
 * identified by ViewStubResourceId. CreateBindings fills balance, transaction id, note,
 * description, time, title and account text. It also drives the wallet image, the account label
 * background and the icon tint from the single EnvironmentType value through three converters.
 * Localize sets the fixed captions. OnUpdatePreview is the preview hook required by the base and
 * sets nothing here.
 */
using Android.Widget;
using cTrader;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items;
using Mobile.ViewModels.Blotter.Items.Deposit;
using Mobile.ViewModels.Converters;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class DepositItemViewHolder : RecyclerViewHolderWithViewStub<IDepositItemViewModel>
    {
        public DepositItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// This resource id is given to the base class to find the row's stub. The get-only
        /// initializer fixes it for the life of the holder.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.stub_blotter_item_deposit;

        /// <summary>
        /// Nothing is copied from the view model here. The deposit row's widgets get their content
        /// only from the bindings set up in CreateBindings.
        /// </summary>
        protected override void OnUpdatePreview(IDepositItemViewModel viewModel)
        {
        }

        /// <summary>
        /// This override takes only the binding set, unlike the other blotter holders, whose base
        /// hands over the row View too.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IDepositItemViewModel>, IDepositItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Note is the only text bound through a converter. EnvironmentType feeds three
            // separate bindings: the wallet image, the background of AccountTextView and the icon
            // tint. A change to it updates all three, and AccountTextView then carries both a text
            // binding and a background binding.
            bindingSet
                .BindText(BalanceValueTextView, vm => vm.Balance)
                .BindText(TransactionIdValueTextView, vm => vm.TransactionId)
                .BindText(NoteValueTextView, vm => vm.Note, NullOrEmptyStringToDashStringConverter.Instance)

                .BindText(DescriptionTextView, vm => vm.Description)

                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(AccountTextView, vm => vm.Account)

                .BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToBlotterDepositImageIdConverter.Instance)
                .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToAccountBackgroundIdConverter.Instance)
                .BindImageTintFromColor(IconView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToIconColorConverter.Instance);
        }

        /// <summary>
        /// The base Localize runs first. Only title captions are set, because their values come
        /// from the bindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            TransactionIdTextView.Text = MobileStrings.TransactionID;
            BalanceTitleTextView.Text = MobileStrings.CurrentBalance;
            NoteTextView.Text = MobileStrings.Note;
        }
        
        #region Widgets

        /// <summary>
        /// These widgets are looked up by id on every read. They are used in both CreateBindings
        /// and Localize.
        /// </summary>
        private TextView BalanceValueTextView => FindViewById<TextView>(Resource.Id.text_deposit_blotter_item_value_balance);
        private TextView TransactionIdTextView => FindViewById<TextView>(Resource.Id.text_deposit_blotter_transaction_id_title);
        private TextView TransactionIdValueTextView => FindViewById<TextView>(Resource.Id.text_deposit_blotter_transaction_id_value);
        private TextView BalanceTitleTextView => FindViewById<TextView>(Resource.Id.text_deposit_blotter_item_title_balance);
        private TextView NoteTextView => FindViewById<TextView>(Resource.Id.text_deposit_blotter_note_title);
        private TextView NoteValueTextView => FindViewById<TextView>(Resource.Id.text_deposit_blotter_note_value);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.text_deposit_blotter_item_description);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.text_blotter_item_time_short);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.text_blotter_node_title);
        private TextView AccountTextView => FindViewById<TextView>(Resource.Id.text_blotter_node_account);
        private ImageView WalletImageView => FindViewById<ImageView>(Resource.Id.image_deposit_blotter_item_wallet);
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.image_blotter_item);

        #endregion
    }
}
