/*
 * Fills one blotter card for a copy follower that started or created copying: title, time, an ROI
 * figure with chart, four label/value rows and a button. The base class receives the stub id
 * through ViewStubResourceId. OnUpdatePreview writes title and time straight onto the views,
 * Localize sets the fixed label texts, and CreateBindings attaches MvvmCross bindings so that the
 * values follow the view model as it changes. Each private view property below looks its view up
 * by resource id on every read instead of caching it.
 */
using System.Linq.Expressions;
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
    public class CopyFollowerStartedCreatedCopyingItemsViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerStartedCreatedCopyingItemViewModel>
    {
        /// <summary>
        /// Stub holding this card's layout. Every id used by the view properties must exist in it,
        /// or FindViewById returns null for that view.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.CopyFollowerStartedCreatedCopyingCardView_ViewStub;
        
        public CopyFollowerStartedCreatedCopyingItemsViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }
        
        /// <summary>
        /// Plain assignment, not a binding. TimeViewModel must be non-null here, or reading Value
        /// throws.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowerStartedCreatedCopyingItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }
        
        /// <summary>
        /// Only captions are set here; their value views are filled by CreateBindings. The ROI
        /// caption is a fixed string, while the other captions come from MobileStrings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            
            RoiTextView.Text = "ROI";
            InvestorTextView.Text = MobileStrings.Investor;
            EnvironmentTextView.Text = MobileStrings.Environment;
            InvestmentAmountTextView.Text = MobileStrings.InvestmentAmount;
            TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }
        
        /// <summary>
        /// Title and time are bound again here, so later view model changes reach views that
        /// OnUpdatePreview only set once.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerStartedCreatedCopyingItemViewModel>, ICopyFollowerStartedCreatedCopyingItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance).BindText(TitleTextView, vm => vm.Title);

            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            
            // Text and colour both come from AllTimeTwroiRate, each through its own converter, so
            // the two change together.
            bindingSet.BindText(RoiValueTextView, vm => vm.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance).BindTextColorResourceId(RoiValueTextView, vm => vm.AllTimeTwroiRate, EquityToColorConverter.Instance);

            // IsLive for the chart is derived from EnvironmentType, which is a different property
            // from the FollowerEnvironmentType shown in the environment row.
            bindingSet.BindProperty(BlotterRoiChartCanvasView, v => v.Rois, vm => vm.Rois).BindProperty(BlotterRoiChartCanvasView, v => v.IsLive, vm => vm.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance);

            bindingSet.BindText(InvestorValueView, vm => vm.InvestorNickname);
            bindingSet.BindText(EnvironmentValueTextView, vm => vm.FollowerEnvironmentType, EnvironmentTypeToTextConverter.Instance);

            // Amounts are bound without a converter and appear exactly as the view model supplies
            // them.
            bindingSet.BindText(InvestmentAmountValueTextView, vm => vm.InvestmentAmount);

            bindingSet.BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds);

            bindingSet.BindClick(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
        }

        /// <summary>
        /// Requests a new layout of the ROI value view on each attach. The null-conditional skips
        /// this when the lookup finds no view.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            RoiValueTextView?.RequestLayout();
        }

        private ImageView IconView => FindViewById<ImageView>(Resource.Id.CopyFollowerStartedCreatedCopyingCardView_IconView);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.CopyFollowerStartedCreatedCopyingCardView_TitleTextView); 
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.CopyFollowerStartedCreatedCopyingCardView_TimeTextView);
        private TextView RoiTextView => FindTextViewById(Resource.Id.BlotterCopyRoiChartLayout_RoiTextView);
        private TextView RoiValueTextView => FindTextViewById(Resource.Id.BlotterCopyRoiChartLayout_RoiValueTextView);
        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.BlotterCopyRoiChartLayout_ChartView);
        /// <summary>
        /// The four rows use ids prefixed CopyChartFourLinesCtaDeferView, and the ROI views use
        /// BlotterCopyRoiChartLayout ids.
        /// </summary>
        private TextView InvestorTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_FirstLineTextView);
        private TextView InvestorValueView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_FirstLineValueTextView);
        private TextView EnvironmentTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_SecondLineTextView);
        private TextView EnvironmentValueTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_SecondLineValueTextView);
        private TextView InvestmentAmountTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_ThirdLineTextView);
        private TextView InvestmentAmountValueTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_ThirdLineValueTextView);
        private TextView TotalLiveInvestedFundsTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_FourthLineTextView);
        private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(Resource.Id.CopyChartFourLinesCtaDeferView_FourthLineValueTextView);
        private Button NavigateToStrategyButton => FindViewById<Button>(Resource.Id.CopyChartFourLinesCtaDeferView_NavigateToStrategyButton);
        
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
