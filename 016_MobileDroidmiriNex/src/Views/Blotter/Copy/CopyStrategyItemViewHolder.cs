/*
 * Blotter card for a copy strategy item, whose body sits in a view stub identified by
 * ViewStubResourceId. OnUpdatePreview writes the title and time straight onto their views,
 * Localize sets the fixed captions, and CreateBindings wires the icon, texts, details button, fees
 * and ROI chart to the item view model and its ContentViewModel. The environment type drives both
 * the icon drawable and the chart's live flag, and the all-time ROI rate drives both the ROI text
 * and its color. Views are looked up by id through FindViewById each time a property is read.
 */
using Android.Views;
using Android.Widget;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Blotter.Items.Copy;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Views.Blotter.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyStrategyItemViewHolder : RecyclerViewHolderWithViewStub<ICopyStrategyItemViewModel>
    {
        protected override int ViewStubResourceId { get; } = Resource.Id.BlotterCopyStrategyCardView_ViewStub;

        public CopyStrategyItemViewHolder(View view, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Assigns title and time directly from the given view model, reading the same properties
        /// that CreateBindings binds to these two views.
        /// </summary>
        protected override void OnUpdatePreview(ICopyStrategyItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            base.Localize();

            // The ROI caption is a fixed literal, while all the other captions come from
            // MobileStrings.
            RoiTextView.Text = "ROI";
            AccountTextView.Text = MobileStrings.Account;
            MinimalInvestmentTextView.Text = MobileStrings.MinInvestment;
            PerformanceFeeTextView.Text = MobileStrings.PerformanceFee;
            ManagementFeeTextView.Text = MobileStrings.ManagementFee;
            VolumeFeeTextView.Text = MobileStrings.VolumeFeeShort;
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyStrategyItemViewModel>, ICopyStrategyItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The icon background comes from the copy image converter, which throws for any
            // environment type other than Demo or Live.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.ContentViewModel.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);

            bindingSet.BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
            // The button's caption and its click command both come from the item view model
            // itself, not from ContentViewModel.
            bindingSet.BindClick(ShowDetailsButton, vm => vm.ShowDetailsCommand);

            bindingSet.BindText(AccountValueView, vm => vm.ContentViewModel.Account);

            bindingSet.BindText(MinimalInvestmentValueTextView, vm => vm.ContentViewModel.MinInvestment);

            // AllTimeTwroiRate feeds two bindings: one formats it as text, and the other picks a
            // text color resource through EquityToColorConverter.
            bindingSet.BindText(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance);
            bindingSet.BindTextColorResourceId(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, EquityToColorConverter.Instance);

            // The converter parameter is a composite format whose custom 0.00% pattern multiplies
            // by 100 and keeps two decimals, so, if applied as a format, a fee of 0.015 reads
            // 1.50% with a dot decimal separator. The management fee below uses the same pattern.
            bindingSet.BindText(PerformanceFeeValueTextView, vm => vm.ContentViewModel.PerformanceFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}");
            bindingSet.BindText(ManagementFeeValueTextView, vm => vm.ContentViewModel.ManagementFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}");
            // The volume fee is bound as is, with no converter and no format.
            bindingSet.BindText(VolumeFeeValueTextView, vm => vm.ContentViewModel.VolumeFee);

            // The chart gets the ROI series directly, plus a live flag that is true only for the
            // Live environment.
            bindingSet.BindProperty(BlotterRoiChartCanvasView, v => v.Rois, vm => vm.ContentViewModel.Rois);
            bindingSet.BindProperty(BlotterRoiChartCanvasView, v => v.IsLive, vm => vm.ContentViewModel.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance);
        }

        /// <summary>
        /// The icon, title and time ids carry a CardView prefix, while the button and detail ids
        /// use DeferView. Each of these properties runs a fresh FindViewById lookup whenever it is
        /// read.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.BlotterCopyStrategyCardView_IconView);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.BlotterCopyStrategyCardView_TitleTextView);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.BlotterCopyStrategyCardView_TimeTextView);

        private Button ShowDetailsButton => FindViewById<Button>(Resource.Id.BlotterCopyStrategyDeferView_ShowDetailsButton);

        private TextView RoiTextView => FindTextViewById(Resource.Id.BlotterCopyRoiChartLayout_RoiTextView);

        private TextView RoiValueTextView => FindTextViewById(Resource.Id.BlotterCopyRoiChartLayout_RoiValueTextView);

        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.BlotterCopyRoiChartLayout_ChartView);

        private TextView AccountTextView => FindTextViewById(Resource.Id.BlotterCopyStrategyDeferView_AccountTextView);

        private TextView AccountValueView => FindTextViewById(Resource.Id.BlotterCopyStrategyDeferView_AccountValueView);

        private TextView MinimalInvestmentTextView => FindTextViewById(Resource.Id.BlotterCopyStrategyDeferView_MinimalInvestmentTextView);

        private TextView MinimalInvestmentValueTextView => FindTextViewById(Resource.Id.BlotterCopyStrategyDeferView_MinimalInvestmentValueTextView);

        private TextView PerformanceFeeTextView => FindTextViewById(Resource.Id.BlotterCopyStrategyDeferView_PerformanceFeeTextView);

        private TextView PerformanceFeeValueTextView => FindTextViewById(Resource.Id.BlotterCopyStrategyDeferView_PerformanceFeeValueTextView);

        private TextView ManagementFeeTextView => FindTextViewById(Resource.Id.BlotterCopyStrategyDeferView_ManagementFeeTextView);

        private TextView ManagementFeeValueTextView => FindTextViewById(Resource.Id.BlotterCopyStrategyDeferView_ManagementFeeValueTextView);

        private TextView VolumeFeeTextView => FindTextViewById(Resource.Id.BlotterCopyStrategyDeferView_VolumeFeeTextView);

        private TextView VolumeFeeValueTextView => FindTextViewById(Resource.Id.BlotterCopyStrategyDeferView_VolumeFeeValueTextView);

        /// <summary>
        /// Shorthand for FindViewById typed to TextView, used by most of the label properties.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
