/*
 * Fills a blotter card for a copy investment from an ICopyFollowingViewModel. Title, time, button
 * text and button command are read from the item view model itself. The icon, ROI value and chart,
 * strategy name, copy trading account and current investment come from its ContentViewModel.
 * OnUpdatePreview writes title and time directly, Localize sets the fixed row labels, and
 * CreateBindings wires the rest. Views are found by resource id on each property read, and the ROI
 * layout ids match those of the follower withdrawal card.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items.Copy;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
	public class CopyFollowingStrategyProviderItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowingViewModel>
	{
		/// <summary>
		/// Identifies the ViewStub in the investment card layout that the base class works with.
		/// </summary>
		protected override int ViewStubResourceId { get; } = Resource.Id.CopyInvestmentCardView_ViewStub;

		public CopyFollowingStrategyProviderItemViewHolder(View view, IMvxAndroidBindingContext context)
			: base(view, context)
		{
		}

		/// <summary>
		/// One-time assignment of title and time with no binding; CreateBindings binds the same two
		/// properties for later updates.
		/// </summary>
		protected override void OnUpdatePreview(ICopyFollowingViewModel viewModel)
		{
			TitleTextView.Text = viewModel.Title;
			TimeTextView.Text = viewModel.TimeViewModel.Value;
		}

		/// <summary>
		/// Sets the three row labels and the ROI label after the base labels. The details button is
		/// not labelled here, because its text is bound from ShowDetailsText.
		/// </summary>
		protected override void Localize()
		{
			base.Localize();

			RoiTextView.Text = "ROI";
			StrategyNameTextView.Text = MobileStrings.StrategyName;
			CopyTradingAccountTextView.Text = MobileStrings.CopyTradingAccount;
			CurrentInvestmentTextView.Text = MobileStrings.CurrentInvestment;
		}

		/// <summary>
		/// Adds each binding as its own call on the same set, after the base bindings. A change to
		/// ContentViewModel.AllTimeTwroiRate updates both the text and the colour of the ROI value.
		/// ContentViewModel.EnvironmentType chooses both the icon and the chart's IsLive flag.
		/// </summary>
		protected override void CreateBindings(
			MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowingViewModel>,
				ICopyFollowingViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindBackgroundResourceId(IconView, vm => vm.ContentViewModel.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance);
			bindingSet.BindText(TitleTextView, vm => vm.Title);
			bindingSet.BindText(TimeTextView,
					vm => vm.TimeViewModel.Value);
			bindingSet.BindText(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance);
			bindingSet.BindTextColorResourceId(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, EquityToColorConverter.Instance);
			bindingSet.BindProperty(BlotterRoiChartCanvasView,
				v => v.Rois,
				vm => vm.ContentViewModel.Rois);
			bindingSet.BindProperty(
				BlotterRoiChartCanvasView,
				v => v.IsLive,
				vm => vm.ContentViewModel.EnvironmentType,
				EnvironmentTypeToIsLiveConverter.Instance);

			bindingSet.BindText(StrategyNameValueTextView, vm => vm.ContentViewModel.StrategyProviderName);
			bindingSet.BindText(CopyTradingAccountValueTextView, vm => vm.ContentViewModel.CopyTradingAccount);
			bindingSet.BindText(CurrentInvestmentValueTextView, vm => vm.ContentViewModel.CurrentInvestment);
			// The button takes both its text and its click command from the view model.
			bindingSet.BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
			bindingSet.BindClick(ShowDetailsButton, vm => vm.ShowDetailsCommand);
		}

		/// <summary>
		/// After attaching, requests a new layout pass for the ROI value text, skipping the call
		/// when the lookup returns null.
		/// </summary>
		public override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			RoiValueTextView?.RequestLayout();
		}

		/// <summary>
		/// Each property runs a new lookup on every read; no view reference is stored.
		/// </summary>
		private ImageView IconView => FindViewById<ImageView>(Resource.Id.CopyInvestmentCardView_IconView);

		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.CopyInvestmentCardView_TitleTextView);

		private TextView TimeTextView => FindViewById<TextView>(Resource.Id.CopyInvestmentCardView_TimeTextView);

		private TextView RoiTextView => FindTextViewById(Resource.Id.BlotterCopyRoiChartLayout_RoiTextView);

		private TextView RoiValueTextView => FindTextViewById(Resource.Id.BlotterCopyRoiChartLayout_RoiValueTextView);

		private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.BlotterCopyRoiChartLayout_ChartView);

		/// <summary>
		/// Label and value views come in pairs: strategy name, copy trading account and current
		/// investment. Each label is set in Localize and each value is bound in CreateBindings.
		/// </summary>
		private TextView StrategyNameTextView => FindTextViewById(Resource.Id.CopyInvestmentDeferView_StrategyNameTextView);

		private TextView StrategyNameValueTextView => FindTextViewById(Resource.Id.CopyInvestmentDeferView_StrategyNameValueTextView);

		private TextView CopyTradingAccountTextView => FindTextViewById(Resource.Id.CopyInvestmentDeferView_CopyTradingAccountTextView);

		private TextView CopyTradingAccountValueTextView => FindTextViewById(Resource.Id.CopyInvestmentDeferView_CopyTradingAccountValueTextView);

		private TextView CurrentInvestmentTextView => FindTextViewById(Resource.Id.CopyInvestmentDeferView_CurrentInvestmentTextView);

		private TextView CurrentInvestmentValueTextView => FindTextViewById(Resource.Id.CopyInvestmentDeferView_CurrentInvestmentValueTextView);

		private Button ShowDetailsButton => FindViewById<Button>(Resource.Id.CopyInvestmentDeferView_ShowDetailsButton);

		private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
	}
}
