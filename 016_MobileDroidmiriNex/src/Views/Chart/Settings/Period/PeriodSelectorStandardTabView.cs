/*
 * Standard tab of the period selector, inheriting everything from PeriodSelectorTabViewBase.
 */
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    public class PeriodSelectorStandardTabView : PeriodSelectorTabViewBase
    {
    }
}
