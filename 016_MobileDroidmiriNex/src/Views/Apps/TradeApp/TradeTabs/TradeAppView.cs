/*
 * Sets up the trade app's full-screen tabbed screen purely through layout and resource id
 * overrides, leaving tab creation and paging to the base fragment.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs
{
    public class TradeAppView : BaseFullScreenTabbedFragment<TradeAppViewModel>
    {
        /// <summary>
        /// The toolbar may scroll with the content; the tab strip, ribbon and pager are found by
        /// the ids below within the TabbedView layout.
        /// </summary>
        protected override bool IsToolBarScrollable => true;
        protected override int LayoutId => Resource.Layout.TabbedView;
        protected override int TabLayoutId => Resource.Id.DecoratedTabLayout;
        protected override int RibbonViewId => Resource.Id.FluidOnBoardingRibbon;
        protected override int DecoratedViewPager => Resource.Id.ViewPager;
        protected override bool HasDrawer => true;
    }
}
