/*
 * Creates a UI-thread line from an indicator line style.
 */
using Mobile.AlgoModel;
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Lines
{
	public interface IUIThreadLineFactory
	{
		UIThreadLine Create(IIndicatorLineStyle indicatorLineStyle);
	}
}
