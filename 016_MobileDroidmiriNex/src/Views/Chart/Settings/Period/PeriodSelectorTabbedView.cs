using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    /// <summary>
    /// Full-screen tabbed host for the period tabs. The ids below must match the views in the given
    /// layout.
    /// </summary>
    public class PeriodSelectorTabbedView : BaseFullScreenTabbedFragment<PeriodSelectorTabbedViewModel>
    {
        protected override bool IsToolBarScrollable => true;
        protected override int LayoutId => 2131427913;
        protected override int TabLayoutId => 2131231670;
        protected override int RibbonViewId => 2131231856;
        protected override int DecoratedViewPager => 2131233076;
    }
}
