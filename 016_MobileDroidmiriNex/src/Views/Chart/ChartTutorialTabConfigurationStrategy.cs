/*
 * Tab strategy that makes each tutorial tab unclickable, so tabs indicate position only.
 */
using Google.Android.Material.Tabs;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Chart
{
    internal sealed class ChartTutorialTabConfigurationStrategy : Object, TabLayoutMediator.ITabConfigurationStrategy
    {
        public void OnConfigureTab(TabLayout.Tab tab, int p1)
        {
            tab.View.Clickable = false;
        }
    }
}
