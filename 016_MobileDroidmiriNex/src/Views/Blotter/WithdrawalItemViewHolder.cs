/*
 * Fills a recycler-view card for a withdrawal item from an IWithdrawalItemViewModel.
 * ViewStubResourceId names the stub layout, and Localize sets the three caption labels.
 * CreateBindings ties every value view to the view model. OnUpdatePreview writes nothing, so
 * values reach the views only through those bindings. Views are found by id through read-only
 * properties that repeat the lookup on each access.
 */
using Android.Views;
using Android.Widget;

using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Blotter.Items.Withdrawal;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// The generic argument fixes IWithdrawalItemViewModel as the type that OnUpdatePreview
    /// receives and that the binding expressions use.
    /// </summary>
    public class WithdrawalItemViewHolder : RecyclerViewHolderWithViewStub<IWithdrawalItemViewModel>
    {
        /// <summary>
        /// Resource id of the stub to inflate.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.BlotterWithdrawalCardView_ViewStub;

        public WithdrawalItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {

        }

        /// <summary>
        /// Left empty, so no value is written into the views here; content comes only from the
        /// bindings set up in CreateBindings.
        /// </summary>
        protected override void OnUpdatePreview(IWithdrawalItemViewModel viewModel)
        {
        }

        /// <summary>
        /// Calls the base first, then adds two chains to the same set, one for detail values and
        /// one for header values.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IWithdrawalItemViewModel>, IWithdrawalItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Note is the only text passed through a converter,
            // NullOrEmptyStringToDashStringConverter; balance, transaction id and description are
            // bound as they are.
            bindingSet.BindText(BalanceValueTextView, vm => vm.Balance).BindText(TransactionIdValueTextView, vm => vm.TransactionId)
                .BindText(NoteValueTextView, vm => vm.Note, converter: NullOrEmptyStringToDashStringConverter.Instance)
                .BindText(DescriptionTextView, vm => vm.Description);

            // EnvironmentType drives three things, the wallet image, the account label background
            // and the icon's tint color, each through its own converter.
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(AccountTextView, vm => vm.Account)
                .BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterWithdrawalImageIdConverter.Instance)
                .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance)
                .BindImageTintFromColor(IconView, vm => vm.EnvironmentType, EnvironmentTypeToIconColorConverter.Instance);
        }

        /// <summary>
        /// Runs the base step first, then gives the three caption labels their localized text;
        /// their value labels are bound in CreateBindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            TransactionIdTextView.Text = MobileStrings.TransactionID;
            BalanceTitleTextView.Text = MobileStrings.CurrentBalance;
            NoteTextView.Text = MobileStrings.Note;
        }

        /// <summary>
        /// Each property calls FindViewById on every read rather than keeping the view.
        /// </summary>
        private TextView BalanceValueTextView => FindViewById<TextView>(Resource.Id.withdrawalBalanceValueTextView);
        private TextView TransactionIdTextView => FindViewById<TextView>(Resource.Id.withdrawalTransactionIdTitleTextView);
        private TextView TransactionIdValueTextView => FindViewById<TextView>(Resource.Id.withdrawalTransactionIdValueTextView);
        private TextView BalanceTitleTextView => FindViewById<TextView>(Resource.Id.withdrawalBalanceTitleTextView);
        private TextView NoteTextView => FindViewById<TextView>(Resource.Id.withdrawalNoteTitleTextView);
        private TextView NoteValueTextView => FindViewById<TextView>(Resource.Id.withdrawalNoteValueTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.withdrawalDescriptionTextView);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.withdrawalTimeTextView);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.withdrawalTitleTextView);
        private TextView AccountTextView => FindViewById<TextView>(Resource.Id.withdrawalAccountTextView);
        private ImageView WalletImageView => FindViewById<ImageView>(Resource.Id.withdrawalWalletImageView);
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.withdrawalItemIconImageView);
    }
}
