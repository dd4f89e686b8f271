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
	/// <summary>
	/// Shows one received-commissions entry; labels are localized once, and the value fields and
	/// environment-based styling are bound to the view model.
	/// </summary>
	public class CopyReceivedCommissionsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyReceivedCommissionsBlotterItemViewModel>
	{
		/// <summary>
		/// Each accessor runs FindViewById again on every access, so the views are found anew
		/// rather than cached.
		/// </summary>
		private ImageView IconView => FindViewById<ImageView>(2131230995);

		private TextView TitleTextView => FindViewById<TextView>(2131230997);

		private TextView TimeTextView => FindViewById<TextView>(2131230996);

		private TextView AccountTextView => FindViewById<TextView>(2131230994);

		private TextView DescriptionTextView => FindViewById<TextView>(2131231001);

		private TextView CurrentBalanceTextView => FindViewById<TextView>(2131230999);

		private TextView CurrentBalanceValueTextView => FindViewById<TextView>(2131231000);

		private TextView ManagementFeeTextView => FindViewById<TextView>(2131231002);

		private TextView ManagementFeeValueTextView => FindViewById<TextView>(2131231003);

		private TextView PerformanceFeeTextView => FindViewById<TextView>(2131231005);

		private TextView PerformanceFeeValueTextView => FindViewById<TextView>(2131231006);

		private TextView VolumeFeeTextView => FindViewById<TextView>(2131231011);

		private TextView VolumeFeeValueTextView => FindViewById<TextView>(2131231012);

		private TextView TotalFeeTextView => FindViewById<TextView>(2131231007);

		private TextView TotalFeeValueTextView => FindViewById<TextView>(2131231008);

		private TextView TransactionIdTextView => FindViewById<TextView>(2131231009);

		private TextView TransactionIdValueTextView => FindViewById<TextView>(2131231010);

		private ImageView WalletImageView => FindViewById<ImageView>(2131231013);

		private Button NavigateToStrategyButton => FindViewById<Button>(2131231004);

		/// <summary>
		/// Layout id of the stub that holds the detail fields; the accessors above look up views by
		/// these fixed ids.
		/// </summary>
		protected override int ViewStubResourceId { get; } = 2131230998;

		public CopyReceivedCommissionsItemViewHolder(View view, IMvxAndroidBindingContext context)
			: base(view, context)
		{
		}

		/// <summary>
		/// Sets title and time directly from the view model, without bindings, so only these two
		/// fields are filled at this point.
		/// </summary>
		protected override void OnUpdatePreview(ICopyReceivedCommissionsBlotterItemViewModel viewModel)
		{
			TitleTextView.Text = viewModel.Title;
			TimeTextView.Text = viewModel.TimeViewModel.Value;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyReceivedCommissionsBlotterItemViewModel>, ICopyReceivedCommissionsBlotterItemViewModel> bindingSet)
		{
			// The base bindings are created first; the bindings below are added to the same set.
			base.CreateBindings(bindingSet);

			bindingSet.BindText(TitleTextView, vm => vm.Title);

			bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);

			bindingSet.BindText(AccountTextView, vm => vm.Account);

			bindingSet.BindText(DescriptionTextView, vm => vm.Description);

			bindingSet.BindText(CurrentBalanceValueTextView, vm => vm.CurrentBalance);

			bindingSet.BindText(ManagementFeeValueTextView, vm => vm.ManagementFee);

			bindingSet.BindText(PerformanceFeeValueTextView, vm => vm.PerformanceFee);

			bindingSet.BindText(VolumeFeeValueTextView, vm => vm.VolumeFee);

			// The field labelled "total fee" shows ReceivedAmount, not the sum of the three fee
			// properties.
			bindingSet.BindText(TotalFeeValueTextView, vm => vm.ReceivedAmount);

			bindingSet.BindText(TransactionIdValueTextView, vm => vm.TransactionId);

			bindingSet.BindClick(NavigateToStrategyButton, vm => vm.NavigateToStrategyCommand);

			// Wallet icon, account background and icon tint all follow EnvironmentType through
			// separate converters, so live and demo entries look different.
			bindingSet.BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterDepositImageIdConverter.Instance);
			bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);
			bindingSet.BindImageTintFromColor(IconView, vm => vm.EnvironmentType, EnvironmentTypeToIconColorConverter.Instance);
		}

		protected override void Localize()
		{
			// The base labels are localized first; these labels are plain strings and do not
			// update with the view model.
			base.Localize();

			CurrentBalanceTextView.Text = MobileStrings.CurrentBalance;

			ManagementFeeTextView.Text = MobileStrings.ManagementFee;

			PerformanceFeeTextView.Text = MobileStrings.PerformanceFee;

			// Uses the short form of the volume fee label.
			VolumeFeeTextView.Text = MobileStrings.VolumeFeeShort;

			TotalFeeTextView.Text = MobileStrings.TotalFee;

			TransactionIdTextView.Text = MobileStrings.TransactionID;

			NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
		}
	}
}
