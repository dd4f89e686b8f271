/*
 * Derives line parameters from a main-thread drawing, and gives the parameters for a Fibonacci
 * retracement main line.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface IOldLineParametersFactory
	{
		LineParameters CreateFromDrawing(IMainThreadDrawing drawing);
		
		LineParameters CreateForFibonacciRetracementMainLine();
	}
}
