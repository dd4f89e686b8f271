using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items.Copy;
using MvvmCross.Platform.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Blotter.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    /// <summary>
    /// Row for one paid copy-trading commission. Only the title and time are shown before the view
    /// stub is inflated; the remaining views live inside the stub and are bound once it exists.
    /// </summary>
    public class CopyPaidCommissionsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyPaidCommissionsBlotterItemViewModel>
    {
        /// <summary>
        /// Each accessor calls FindViewById on every use and is not cached, so it resolves against
        /// whatever view is inflated at that moment.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131230977);
        private TextView TitleTextView => FindViewById<TextView>(2131230979);
        private TextView TimeTextView => FindViewById<TextView>(2131230978);
        private TextView AccountTextView => FindViewById<TextView>(2131230976);
        private TextView DescriptionTextView => FindViewById<TextView>(2131230983);
        private TextView CurrentBalanceTextView => FindViewById<TextView>(2131230981);
        private TextView CurrentBalanceValueTextView => FindViewById<TextView>(2131230982);
        private TextView ManagementFeeTextView => FindViewById<TextView>(2131230984);
        private TextView ManagementFeeValueTextView => FindViewById<TextView>(2131230985);
        private TextView PerformanceFeeTextView => FindViewById<TextView>(2131230986);
        private TextView PerformanceFeeValueTextView => FindViewById<TextView>(2131230987);
        private TextView TotalFeeTextView => FindViewById<TextView>(2131230989);
        private TextView TotalFeeValueTextView => FindViewById<TextView>(2131230990);
        private TextView TransactionIdsTextView => FindViewById<TextView>(2131230991);
        private TextView TransactionIdsValueTextView => FindViewById<TextView>(2131230992);
        private ImageView WalletImageView => FindViewById<ImageView>(2131230993);
        private Button ShowDetailsButton => FindViewById<Button>(2131230988);

        /// <summary>
        /// The id of the stub that holds the detail views, which the base class inflates.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131230980;

        public CopyPaidCommissionsItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Fills the preview by direct assignment rather than binding, so the title and time are
        /// visible while the stub is still uninflated.
        /// </summary>
        protected override void OnUpdatePreview(ICopyPaidCommissionsBlotterItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyPaidCommissionsBlotterItemViewModel>, ICopyPaidCommissionsBlotterItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The total fee row shows PaidAmount, not a separate total field. EnvironmentType
            // drives three visuals through converters: wallet image, account background and icon
            // tint.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                      .BindText(AccountTextView, vm => vm.Account)
                      .BindText(DescriptionTextView, vm => vm.Description)
                      .BindText(CurrentBalanceValueTextView, vm => vm.CurrentBalance)
                      .BindText(ManagementFeeValueTextView, vm => vm.ManagementFee)
                      .BindText(PerformanceFeeValueTextView, vm => vm.PerformanceFee)
                      .BindText(TotalFeeValueTextView, vm => vm.PaidAmount)
                      .BindText(TransactionIdsValueTextView, vm => vm.TransactionIds)
                      .BindClick(ShowDetailsButton, vm => vm.NavigateToInvestmentCommand)
                      .BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterWithdrawalImageIdConverter.Instance)
                      .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance)
                      .BindImageTintFromColor(IconView, vm => vm.EnvironmentType, EnvironmentTypeToIconColorConverter.Instance)
                      .BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
        }

        /// <summary>
        /// Sets only the static labels from MobileStrings. Value fields come from bindings, and
        /// base.Localize runs first so shared labels are set before these.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            CurrentBalanceTextView.Text = MobileStrings.CurrentBalance;
            ManagementFeeTextView.Text = MobileStrings.ManagementFee;
            PerformanceFeeTextView.Text = MobileStrings.PerformanceFee;
            TotalFeeTextView.Text = MobileStrings.TotalFee;
            TransactionIdsTextView.Text = MobileStrings.TransactionIDs;
        }
    }
}
