/*
 * Range tab of the period selector, inheriting everything from PeriodSelectorTabViewBase.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    public class PeriodSelectorRangeTabView : PeriodSelectorTabViewBase
    {
    }
}
