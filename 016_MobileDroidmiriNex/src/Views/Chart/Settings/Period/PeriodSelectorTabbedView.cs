/*
 * Full-screen tabbed period selector page that supplies only the layout, tab layout, ribbon and
 * view pager resource ids to the base fragment and enables a scrollable toolbar.
 */
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    public class PeriodSelectorTabbedView : BaseFullScreenTabbedFragment<PeriodSelectorTabbedViewModel>
    {
        protected override bool IsToolBarScrollable => true;
        protected override int LayoutId => Resource.Layout.TabbedView;
        protected override int TabLayoutId => Resource.Id.DecoratedTabLayout;
        protected override int RibbonViewId => Resource.Id.FluidOnBoardingRibbon;
        protected override int DecoratedViewPager => Resource.Id.ViewPager;
    }
}
