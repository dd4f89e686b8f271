/*
 * Tick-period tab that reuses the base layout and bindings unchanged.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
	public class PeriodSelectorTickTabView : PeriodSelectorTabViewBase
	{
	}
}
