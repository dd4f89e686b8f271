/*
 * Displays one received-commissions blotter item in a recycler list: its title, time, account, fee
 * amounts and transaction id, plus a button that runs the view model's strategy navigation
 * command. The holder overrides three hooks of its base class. OnUpdatePreview writes the title
 * and time directly, CreateBindings wires the remaining views to view-model properties, and
 * Localize fills the fixed labels from MobileStrings. The view model's environment type controls
 * the wallet image, the account background and the icon tint through converter singletons.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Blotter.Items.Copy;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.BindingContext;
using System.Linq.Expressions;
using Common.ViewModels.ValueSources;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
	public class CopyReceivedCommissionsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyReceivedCommissionsBlotterItemViewModel>
	{
		/// <summary>
		/// Every view property is expression-bodied, so each read calls FindViewById again. No view
		/// reference is stored in a field.
		/// </summary>
		private ImageView IconView => FindViewById<ImageView>(Resource.Id.BlotterCopyReceivedCommissionsCardView_IconView);

		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsCardView_TitleTextView);

		private TextView TimeTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsCardView_TimeTextView);

		private TextView AccountTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsCardView_AccountTextView);

		private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_DescriptionTextView);

		private TextView CurrentBalanceTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_CurrentBalanceTextView);

		private TextView CurrentBalanceValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_CurrentBalanceValueTextView);

		private TextView ManagementFeeTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_ManagementFeeTextView);

		private TextView ManagementFeeValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_ManagementFeeValueTextView);

		private TextView PerformanceFeeTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_PerformanceFeeTextView);

		private TextView PerformanceFeeValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_PerformanceFeeValueTextView);

		private TextView VolumeFeeTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_VolumeFeeTextView);

		private TextView VolumeFeeValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_VolumeFeeValueTextView);

		private TextView TotalFeeTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_TotalFeeTextView);

		private TextView TotalFeeValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_TotalFeeValueTextView);

		private TextView TransactionIdTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_TransactionIdTextView);

		private TextView TransactionIdValueTextView => FindViewById<TextView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_TransactionIdValueTextView);

		private ImageView WalletImageView => FindViewById<ImageView>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_WalletImageView);

		private Button NavigateToStrategyButton => FindViewById<Button>(Resource.Id.BlotterCopyReceivedCommissionsDeferView_NavigateToStrategyButton);

		/// <summary>
		/// Supplies the ViewStub id to the base class through this override. The getter-only
		/// auto-property sets the value once, when the holder is constructed.
		/// </summary>
		protected override int ViewStubResourceId { get; } = Resource.Id.BlotterCopyReceivedCommissionsCardView_ViewStub;

		public CopyReceivedCommissionsItemViewHolder(View view, IMvxAndroidBindingContext context)
			: base(view, context)
		{
		}

		/// <summary>
		/// Title and time are assigned once here, without bindings. They show the values of the
		/// view model passed in and do not follow later changes to it. The full set of live values
		/// comes from CreateBindings.
		/// </summary>
		protected override void OnUpdatePreview(ICopyReceivedCommissionsBlotterItemViewModel viewModel)
		{
			TitleTextView.Text = viewModel.Title;
			TimeTextView.Text = viewModel.TimeViewModel.Value;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyReceivedCommissionsBlotterItemViewModel>, ICopyReceivedCommissionsBlotterItemViewModel> bindingSet)
		{
			// Base bindings are added to the set first, and the item-specific bindings below are
			// added to the same set after them.
			base.CreateBindings(bindingSet);

			bindingSet.BindText(TitleTextView, vm => vm.Title);

			bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);

			bindingSet.BindText(AccountTextView, vm => vm.Account);

			bindingSet.BindText(DescriptionTextView, vm => vm.Description);

			bindingSet.BindText(CurrentBalanceValueTextView, vm => vm.CurrentBalance);

			bindingSet.BindText(ManagementFeeValueTextView, vm => vm.ManagementFee);

			bindingSet.BindText(PerformanceFeeValueTextView, vm => vm.PerformanceFee);

			bindingSet.BindText(VolumeFeeValueTextView, vm => vm.VolumeFee);

			// The value shown beside the "total fee" label comes from ReceivedAmount. No separate
			// total property is bound here.
			bindingSet.BindText(TotalFeeValueTextView, vm => vm.ReceivedAmount);

			bindingSet.BindText(TransactionIdValueTextView, vm => vm.TransactionId);

			// Tapping the button executes NavigateToStrategyCommand through the binding, so the
			// holder has no click handler of its own.
			bindingSet.BindClick(NavigateToStrategyButton, vm => vm.NavigateToStrategyCommand);

			// The same EnvironmentType value drives three views, each through its own converter's
			// shared Instance: the wallet image resource, the account text background and the icon
			// tint colour. Changing what each environment looks like means changing those
			// converters, not this holder.
			bindingSet.BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterDepositImageIdConverter.Instance);
			bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);
			bindingSet.BindImageTintFromColor(IconView, vm => vm.EnvironmentType, EnvironmentTypeToIconColorConverter.Instance);
		}

		protected override void Localize()
		{
			// Base localization runs first. This override sets only the label views, while the
			// value views paired with them are filled by bindings.
			base.Localize();

			CurrentBalanceTextView.Text = MobileStrings.CurrentBalance;

			ManagementFeeTextView.Text = MobileStrings.ManagementFee;

			PerformanceFeeTextView.Text = MobileStrings.PerformanceFee;

			// The volume fee label uses the short string variant, unlike the other fee labels.
			VolumeFeeTextView.Text = MobileStrings.VolumeFeeShort;

			TotalFeeTextView.Text = MobileStrings.TotalFee;

			TransactionIdTextView.Text = MobileStrings.TransactionID;

			NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
		}
	}
}
