/*
 * Derives line parameters from a UI-thread drawing, and separately the parameters for a Fibonacci
 * retracement's pivot line.
 */
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface ILineParametersFactory
	{
		LineParameters CreateFromDrawing(IUIThreadDrawing drawing);
		
		LineParameters CreateForPivotLine(IUIThreadFibonacciRetracement fibonacciRetracement);
	}
}
