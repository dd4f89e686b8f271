/*
 * Fills one blotter card for a copy follower that stopped copying: title, time, an ROI figure with
 * chart, three label/value rows and a button. It differs from the started/created card by having
 * no investment amount row and by using CopyFollowerStoppedCopyingDeferView ids for its rows.
 * OnUpdatePreview assigns title and time directly, Localize sets the captions, and CreateBindings
 * keeps the remaining values in step with the view model. The view properties repeat their
 * FindViewById lookup on every read.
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
    public class CopyFollowerStoppedCopyingItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerStoppedCopyingItemViewModel>
    {
        /// <summary>
        /// Stub id handed to the base class. The ids used below must exist in that layout, or their
        /// lookups return null.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.CopyFollowerStoppedCopyingCardView_ViewStub;
        
        public CopyFollowerStoppedCopyingItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }
        
        /// <summary>
        /// Direct assignment of title and time. A null TimeViewModel makes reading Value throw.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowerStoppedCopyingItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }
        
        /// <summary>
        /// Sets captions for the ROI, investor, environment and total-funds rows plus the button.
        /// The ROI caption is a literal, and the rest come from MobileStrings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            
            RoiTextView.Text = "ROI";
            InvestorTextView.Text = MobileStrings.Investor;
            EnvironmentTextView.Text = MobileStrings.Environment;
            TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerStoppedCopyingItemViewModel>, ICopyFollowerStoppedCopyingItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The icon's background resource id is chosen from EnvironmentType by
            // EnvironmentTypeToCopyImageIdConverter. Title is bound as well as assigned, so later
            // changes still reach the view.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance).BindText(TitleTextView, vm => vm.Title);

            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            
            // AllTimeTwroiRate drives both the formatted text and its colour resource through
            // separate converters.
            bindingSet.BindText(RoiValueTextView, vm => vm.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance).BindTextColorResourceId(RoiValueTextView, vm => vm.AllTimeTwroiRate, EquityToColorConverter.Instance);

            // The chart receives the raw Rois series, and IsLive comes from EnvironmentType. The
            // environment row below shows FollowerEnvironmentType instead.
            bindingSet.BindProperty(BlotterRoiChartCanvasView, v => v.Rois, vm => vm.Rois).BindProperty(BlotterRoiChartCanvasView, v => v.IsLive, vm => vm.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance);

            bindingSet.BindText(InvestorValueView, vm => vm.InvestorNickname);
            bindingSet.BindText(EnvironmentValueTextView, vm => vm.FollowerEnvironmentType, EnvironmentTypeToTextConverter.Instance);
            
            // Bound without a converter, so the value is shown as the view model supplies it.
            bindingSet.BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds);

            // Tapping the button runs ShowDetailsCommand on the bound view model.
            bindingSet.BindClick(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
        }

        /// <summary>
        /// Requests a new layout of the ROI value view on every attach to a window. Nothing happens
        /// if the lookup returns null.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            RoiValueTextView?.RequestLayout();
        }

        private ImageView IconView => FindViewById<ImageView>(Resource.Id.CopyFollowerStoppedCopyingCardView_IconView);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.CopyFollowerStoppedCopyingCardView_TitleTextView); 
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.CopyFollowerStoppedCopyingCardView_TimeTextView);
        private TextView RoiTextView => FindTextViewById(Resource.Id.BlotterCopyRoiChartLayout_RoiTextView);
        private TextView RoiValueTextView => FindTextViewById(Resource.Id.BlotterCopyRoiChartLayout_RoiValueTextView);
        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.BlotterCopyRoiChartLayout_ChartView);
        private TextView InvestorTextView => FindTextViewById(Resource.Id.CopyFollowerStoppedCopyingDeferView_InvestorTextView);
        private TextView InvestorValueView => FindTextViewById(Resource.Id.CopyFollowerStoppedCopyingDeferView_InvestorValueView);
        private TextView EnvironmentTextView => FindTextViewById(Resource.Id.CopyFollowerStoppedCopyingDeferView_EnvironmentTextView);
        private TextView EnvironmentValueTextView => FindTextViewById(Resource.Id.CopyFollowerStoppedCopyingDeferView_EnvironmentValueTextView);
        private TextView TotalLiveInvestedFundsTextView => FindTextViewById(Resource.Id.CopyFollowerStoppedCopyingDeferView_TotalLiveInvestedFundsTextView);
        private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(Resource.Id.CopyFollowerStoppedCopyingDeferView_TotalLiveInvestedFundsValueTextView);
        private Button NavigateToStrategyButton => FindViewById<Button>(Resource.Id.CopyFollowerStoppedCopyingDeferView_NavigateToStrategyButton);
        
        /// <summary>
        /// Narrows FindViewById to TextView for the caption and value properties.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
