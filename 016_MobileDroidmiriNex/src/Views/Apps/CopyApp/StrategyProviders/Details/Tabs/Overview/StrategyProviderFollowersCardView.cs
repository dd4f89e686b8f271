/*
 * Shows the copiers card, made of a loading indicator, three follower figures and a chart, all
 * driven by an IStrategyProviderFollowersCardViewModel. CreateBindings ties the progress bar and
 * the content block to the same IsLoading flag and binds the counts and live funds as text. It
 * also hands the nested FollowersChartViewModel to the chart view, which runs its own bindings
 * against it. Localize writes the fixed captions after the base class has done its own
 * localization.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// Java-visible name under which layout files can place this card.
    /// </summary>
    [Register("mirinex.StrategyProviderFollowersCardView")]
    public class StrategyProviderFollowersCardView : BindableView<StrategyProviderFollowersCardView, IStrategyProviderFollowersCardViewModel>
    {
        protected override int LayoutId => Resource.Layout.strategyproviderfollowerscardview;

        public StrategyProviderFollowersCardView(Context context) : base(context)
        {
        }

        public StrategyProviderFollowersCardView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<StrategyProviderFollowersCardView, IStrategyProviderFollowersCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Both visibility bindings read IsLoading: the progress bar uses the default
            // conversion and Content uses TrueToInvisibleFalseToVisibleConverter, so the two
            // toggle from one value and cannot drift apart. The chart is not bound value by value.
            // BindDataContext makes FollowersChartViewModel the chart view's data context, so
            // replacing that property rebinds the whole chart.
            bindingSet
                .BindVisibility(SmallProgressBar, vm => vm.IsLoading)
                .BindVisibility(Content, vm => vm.IsLoading, TrueToInvisibleFalseToVisibleConverter.Instance)
                
                .BindText(ActiveFollowers, vm => vm.ActiveFollowersCount)
                .BindText(AllTimeFollowers, vm => vm.AllTimeFollowersCount)
                .BindText(LiveFollowingFunds, vm => vm.LiveFollowingFundsInUsdFormatted)
                .BindDataContext(Chart, vm => vm.FollowersChartViewModel);
        }

        protected override void Localize()
        {
            base.Localize();
            
            CardLabel.Text = MobileStrings.Copiers;
            ActiveFollowersLabel.Text = MobileStrings.CurrentlyCopying;
            AllTimeFollowersLabel.Text = MobileStrings.AllTimeCopied;
            LiveFollowingFundsLabel.Text = MobileStrings.Copying_Capital_Live;
        }

        #region Widgets
        
        /// <summary>
        /// Chart is typed as StrategyProviderFollowersChartView, so the data context set in
        /// CreateBindings lands on that view's bindings. Like the other widget properties, these
        /// look the view up on each access.
        /// </summary>
        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.strategyDetailsOverviewCardProgressBar);
        private StrategyProviderFollowersChartView Chart => FindViewById<StrategyProviderFollowersChartView>(Resource.Id.strategyProviderDetailsFollowersChart);
        private ConstraintLayout Content => FindViewById<ConstraintLayout>(Resource.Id.strategyDetailsOverviewCardContent);
        private Android.Widget.TextView CardLabel => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProviderDetailsFollowersCardLabel);
        private Android.Widget.TextView ActiveFollowersLabel => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProviderDetailsFollowersActiveLabel);
        private Android.Widget.TextView ActiveFollowers => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProviderDetailsFollowersActive);
        private Android.Widget.TextView AllTimeFollowersLabel => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProviderDetailsFollowersAllTimeLabel);
        private Android.Widget.TextView AllTimeFollowers => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProviderDetailsFollowersAllTime);
        private Android.Widget.TextView LiveFollowingFundsLabel => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProviderDetailsFollowingFundsLabel);
        private Android.Widget.TextView LiveFollowingFunds => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProviderDetailsFollowingFunds);

        #endregion
    }
}
