/*
 * Produces the Fibonacci part of a drawing's settings. The list is a show-prices switch, then a
 * "Levels (%)" header, then one row per level in the order fibonacci.Levels yields them. With no
 * levels, the switch and the header are still produced. ToArray builds every row at call time, so
 * the level rows match the levels present then.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	[Export(InstanceKind.Single, "Chart", typeof(IFibonacciRetracementParametersFactory))]
	public class FibonacciRetracementParametersFactory : IFibonacciRetracementParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public FibonacciRetracementParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		public IParameterViewModel[] CreateParameters(IMainThreadFibonacciRetracement fibonacci) => 
			CreateFibonacciParametersEnumerable(fibonacci).ToArray();

		private IEnumerable<IParameterViewModel> CreateFibonacciParametersEnumerable(
			IMainThreadFibonacciRetracement fibonacci)
		{
			yield return _drawingParameterViewModelFactory.CreateShowPricesParameter(fibonacci);
			// The title joins the localized word with a literal " (%)" suffix, for example "Levels
			// (%)".
			yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Levels + " (%)");

			// Each level gets its own row view model bound to that level.
			foreach (var level in fibonacci.Levels)
				yield return _drawingParameterViewModelFactory.CreateFibonacciLevelParameter(level);
		}
	}
}
