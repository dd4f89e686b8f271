using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items.Copy;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
	/// <summary>
	/// List row for an investor's withdrawal from a followed strategy. The header icon, title and
	/// time sit outside the stub layout. The ROI figure, chart, detail rows and strategy button are
	/// looked up inside the stub.
	/// </summary>
	public class CopyFollowerWithdrewFundsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerWithdrewFundsItemViewModel>
	{
		public CopyFollowerWithdrewFundsItemViewHolder(View view, IMvxAndroidBindingContext context)
			: base(view, context)
		{
		}

		/// <summary>
		/// Layout id handed to the base class for the stub. It must be the layout that contains
		/// every id looked up below.
		/// </summary>
		protected override int ViewStubResourceId { get; } = 2131231520;

		/// <summary>
		/// Writes title and time straight from the view model without going through bindings. The
		/// time is shown raw here, while the binding below passes it through the copy-time
		/// converter.
		/// </summary>
		protected override void OnUpdatePreview(ICopyFollowerWithdrewFundsItemViewModel viewModel)
		{
			TitleTextView.Text = viewModel.Title;
			TimeTextView.Text = viewModel.TimeViewModel.Value;
		}

		protected override void Localize()
		{
			base.Localize();

			// Left as a literal on purpose, so it reads the same in every locale.
			RoiTextView.Text = "ROI";
			InvestorTextView.Text = MobileStrings.Investor;
			EnvironmentTextView.Text = MobileStrings.Environment;
			WithdrawalAmountTextView.Text = MobileStrings.WithdrawalAmount;
			TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
			NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerWithdrewFundsItemViewModel>, ICopyFollowerWithdrewFundsItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Icon and chart both key off EnvironmentType, the strategy's environment. The
			// Environment row instead shows FollowerEnvironmentType, so the two can differ.
			bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance)
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(TimeTextView,
					vm => vm.TimeViewModel.Value)
				.BindText(RoiValueTextView, vm => vm.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance)
				.BindTextColorResourceId(RoiValueTextView, vm => vm.AllTimeTwroiRate, EquityToColorConverter.Instance)
				.BindProperty(BlotterRoiChartCanvasView,
					v => v.Rois,
					vm => vm.Rois)
				.BindProperty(
					BlotterRoiChartCanvasView,
					v => v.IsLive,
					vm => vm.EnvironmentType,
					EnvironmentTypeToIsLiveConverter.Instance)
				.BindText(InvestorValueView, vm => vm.InvestorNickname)
				.BindText(EnvironmentValueTextView, vm => vm.FollowerEnvironmentType, EnvironmentTypeToTextConverter.Instance)
				.BindText(WithdrawalAmountValueTextView, vm => vm.WithdrawalAmount)
				.BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds)
				.BindClick(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
		}

		/// <summary>
		/// Asks the ROI value to lay out again once the row is on screen. The null-conditional
		/// covers the case where the view is not found.
		/// </summary>
		public override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			RoiValueTextView?.RequestLayout();
		}

		/// <summary>
		/// Each accessor below calls FindViewById every time it is read, so nothing is cached
		/// between reads. The ids must match the inflated row or stub layout.
		/// </summary>
		private ImageView IconView => FindViewById<ImageView>(2131231517);

		private TextView TitleTextView => FindTextViewById(2131231519);

		private TextView TimeTextView => FindTextViewById(2131231518);

		/// <summary>
		/// The ROI label, value and chart ids are the same in both copy row holders, so the two
		/// stub layouts share these views.
		/// </summary>
		private TextView RoiTextView => FindTextViewById(2131231016);

		private TextView RoiValueTextView => FindTextViewById(2131231017);

		private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(2131231015);

		private TextView InvestorTextView => FindTextViewById(2131231473);

		private TextView InvestorValueView => FindTextViewById(2131231474);

		private TextView EnvironmentTextView => FindTextViewById(2131231480);

		private TextView EnvironmentValueTextView => FindTextViewById(2131231481);

		private TextView WithdrawalAmountTextView => FindTextViewById(2131231483);

		private TextView WithdrawalAmountValueTextView => FindTextViewById(2131231484);

		private TextView TotalLiveInvestedFundsTextView => FindTextViewById(2131231475);

		private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(2131231476);

		private Button NavigateToStrategyButton => FindViewById<Button>(2131231477);

		private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
	}
}
