/*
 * Renders one copy paid-commissions item in a recycler list. OnUpdatePreview writes the title and
 * time straight from a view model. CreateBindings adds MvvmCross fluent bindings for the same
 * fields plus the account, description, balance, fee amounts, transaction IDs, and the details
 * button's text and command. It also binds images and colours that converters derive from
 * EnvironmentType. Localize fills the static caption labels from MobileStrings after the base
 * class has run its own localizing.
 */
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
    public class CopyPaidCommissionsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyPaidCommissionsBlotterItemViewModel>
    {
        /// <summary>
        /// Each accessor is expression-bodied, so FindViewById runs again on every access instead
        /// of caching the view.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.BlotterCopyPaidCommissionsCardView_IconView);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsCardView_TitleTextView);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsCardView_TimeTextView);
        private TextView AccountTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsCardView_AccountTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_DescriptionTextView);
        private TextView CurrentBalanceTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_CurrentBalanceTextView);
        private TextView CurrentBalanceValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_CurrentBalanceValueTextView);
        private TextView ManagementFeeTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_ManagementFeeTextView);
        private TextView ManagementFeeValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_ManagementFeeValueTextView);
        private TextView PerformanceFeeTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_PerformanceFeeTextView);
        private TextView PerformanceFeeValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_PerformanceFeeValueTextView);
        private TextView TotalFeeTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_TotalFeeTextView);
        private TextView TotalFeeValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_TotalFeeValueTextView);
        private TextView TransactionIdsTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_TransactionIdTextView);
        private TextView TransactionIdsValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_TransactionIdValueTextView);
        private ImageView WalletImageView => FindViewById<ImageView>(Resource.Id.BlotterCopyPaidCommissionsDeferView_WalletImageView);
        private Button ShowDetailsButton => FindViewById<Button>(Resource.Id.BlotterCopyPaidCommissionsDeferView_ShowDetailsButton);

        /// <summary>
        /// The auto-property initializer evaluates once per instance, so every holder reports the
        /// same stub id.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.BlotterCopyPaidCommissionsCardView_ViewStub;

        public CopyPaidCommissionsItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// These are plain assignments, not bindings, so the text reflects the view model only as
        /// of this call. TimeViewModel must not be null here, or reading its Value throws.
        /// </summary>
        protected override void OnUpdatePreview(ICopyPaidCommissionsBlotterItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyPaidCommissionsBlotterItemViewModel>, ICopyPaidCommissionsBlotterItemViewModel> bindingSet)
        {
            // The base call comes first, so any bindings the base class adds to the same set come
            // before this item's bindings.
            base.CreateBindings(bindingSet);

            // The total-fee row shows PaidAmount rather than a separate total property.
            // ShowDetailsButton takes both a click binding to NavigateToInvestmentCommand and a
            // text binding to ShowDetailsText. The wallet image, the account background and the
            // icon tint all come from EnvironmentType through three different converters. If the
            // item's EnvironmentType changes, all three visuals update together.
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

        protected override void Localize()
        {
            // The base localizing runs before the captions are set.
            base.Localize();

            // The caption labels have no bindings, so their text is set only here. The matching
            // value views next to them are filled by the bindings in CreateBindings.
            CurrentBalanceTextView.Text = MobileStrings.CurrentBalance;
            ManagementFeeTextView.Text = MobileStrings.ManagementFee;
            PerformanceFeeTextView.Text = MobileStrings.PerformanceFee;
            TotalFeeTextView.Text = MobileStrings.TotalFee;
            TransactionIdsTextView.Text = MobileStrings.TransactionIDs;
        }
    }
}
