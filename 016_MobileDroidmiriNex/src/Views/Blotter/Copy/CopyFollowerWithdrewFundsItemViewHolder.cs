/*
 * Fills a blotter card about a follower's withdrawal of funds from an
 * ICopyFollowerWithdrewFundsItemViewModel. OnUpdatePreview writes the title and time straight into
 * their views. Localize sets the fixed labels of the four label/value rows and the strategy
 * button. CreateBindings binds the icon, the ROI value and chart, the four row values and the
 * button click to view model properties. Every view is looked up by resource id each time its
 * property is read, so no view reference is cached. The ROI layout ids are the same ones the
 * strategy provider card holder uses.
 */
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
	public class CopyFollowerWithdrewFundsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerWithdrewFundsItemViewModel>
	{
		public CopyFollowerWithdrewFundsItemViewHolder(View view, IMvxAndroidBindingContext context)
			: base(view, context)
		{
		}

		/// <summary>
		/// Identifies the ViewStub in the card layout that the base class works with; the value is
		/// fixed for this holder type.
		/// </summary>
		protected override int ViewStubResourceId { get; } = Resource.Id.CopyFollowerWithdrewFundsCardView_ViewStub;

		/// <summary>
		/// Assigns title and time directly, as one-time values with no binding. CreateBindings also
		/// binds these two properties, so later changes reach the views through those bindings.
		/// </summary>
		protected override void OnUpdatePreview(ICopyFollowerWithdrewFundsItemViewModel viewModel)
		{
			TitleTextView.Text = viewModel.Title;
			TimeTextView.Text = viewModel.TimeViewModel.Value;
		}

		/// <summary>
		/// Sets only the label half of each row, after the base labels; the matching value views
		/// are filled by bindings. ROI uses a fixed string, and every other label comes from
		/// MobileStrings.
		/// </summary>
		protected override void Localize()
		{
			base.Localize();

			RoiTextView.Text = "ROI";
			InvestorTextView.Text = MobileStrings.Investor;
			EnvironmentTextView.Text = MobileStrings.Environment;
			WithdrawalAmountTextView.Text = MobileStrings.WithdrawalAmount;
			TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
			NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
		}

		/// <summary>
		/// Chains every binding onto one binding set after the base bindings are added.
		/// AllTimeTwroiRate drives both the ROI text, through the formatting converter, and its
		/// text colour, through EquityToColorConverter, so the two always change together.
		/// EnvironmentType picks the icon and the chart's IsLive flag, while the environment row
		/// shows FollowerEnvironmentType, which is a separate property.
		/// </summary>
		protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerWithdrewFundsItemViewModel>, ICopyFollowerWithdrewFundsItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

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
		/// After attaching, asks for the ROI value text to be measured and laid out again; the
		/// null-conditional skips the call when the lookup returns null.
		/// </summary>
		public override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			RoiValueTextView?.RequestLayout();
		}

		/// <summary>
		/// Each of these properties performs a fresh FindViewById on every read.
		/// </summary>
		private ImageView IconView => FindViewById<ImageView>(Resource.Id.CopyFollowerWithdrewFundsCardView_IconView);

		private TextView TitleTextView => FindTextViewById(Resource.Id.CopyFollowerWithdrewFundsCardView_TitleTextView);

		private TextView TimeTextView => FindTextViewById(Resource.Id.CopyFollowerWithdrewFundsCardView_TimeTextView);

		private TextView RoiTextView => FindTextViewById(Resource.Id.BlotterCopyRoiChartLayout_RoiTextView);

		private TextView RoiValueTextView => FindTextViewById(Resource.Id.BlotterCopyRoiChartLayout_RoiValueTextView);

		private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.BlotterCopyRoiChartLayout_ChartView);

		/// <summary>
		/// The four-line layout's ids are positional: the first line shows the investor, the second
		/// the environment, the third the withdrawal amount and the fourth the total live invested
		/// funds. These pairings are made only here.
		/// </summary>
		private TextView InvestorTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_FirstLineTextView);

		private TextView InvestorValueView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_FirstLineValueTextView);

		private TextView EnvironmentTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_SecondLineTextView);

		private TextView EnvironmentValueTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_SecondLineValueTextView);

		private TextView WithdrawalAmountTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_ThirdLineTextView);

		private TextView WithdrawalAmountValueTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_ThirdLineValueTextView);

		private TextView TotalLiveInvestedFundsTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_FourthLineTextView);

		private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_FourthLineValueTextView);

		private Button NavigateToStrategyButton => FindViewById<Button>(Resource.Id.CopyChartFourLinesCtaDeferView_NavigateToStrategyButton);

		/// <summary>
		/// Shorthand used by the TextView properties.
		/// </summary>
		private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
	}
}
