/*
 * Builds the ordered settings list shown for one drawing. Line dash, width and color come first
 * for every drawing. Then type tests on the drawing append further groups: Fibonacci parameters,
 * extend-to-infinity, show-angle, and rectangle fill and opacity. A drawing matching several of
 * these gets every matching group, in the order of these checks. The list's order is the order of
 * the yields.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	[Export(InstanceKind.Single, "Chart", typeof(IDrawingParameterCollectionFactory))]
	public class DrawingParameterCollectionFactory : IDrawingParameterCollectionFactory
	{
		private readonly IFibonacciRetracementParametersFactory _fibonacciRetracementParametersFactory;
		private readonly IDrawingParameterViewModelFactory _parameterFactory;

		public DrawingParameterCollectionFactory(IDrawingParameterViewModelFactory parameterFactory, 
			IFibonacciRetracementParametersFactory fibonacciRetracementParametersFactory)
		{
			_parameterFactory = parameterFactory;
			_fibonacciRetracementParametersFactory = fibonacciRetracementParametersFactory;
		}

		/// <summary>
		/// ToArray runs the iterator once, so each factory call happens once and the caller keeps a
		/// single set of view models to dispose.
		/// </summary>
		public IParameterViewModel[] Create(IMainThreadDrawing drawing) => CreateEnumerable(drawing).ToArray();

		private IEnumerable<IParameterViewModel> CreateEnumerable(IMainThreadDrawing drawing)
		{
			yield return _parameterFactory.CreateLineDashParameter(drawing);
			yield return _parameterFactory.CreateLineWidthParameter(drawing);
			yield return _parameterFactory.CreateColorParameter(drawing);

			// The Fibonacci group adds a show-prices switch, a header and one row per level, all
			// built by the Fibonacci factory.
			if (drawing is IMainThreadFibonacciRetracement fibonacciRetracement)
			{
				var fibonacciParameters = _fibonacciRetracementParametersFactory.CreateParameters(fibonacciRetracement);
				foreach (var fibonacciParameter in fibonacciParameters)
				{
					yield return fibonacciParameter;
				}
			}

			if (drawing is IDrawingWithExtendToInfinityOption drawingWithExtendToInfinityOption)
			{
				yield return _parameterFactory.CreateExtendToInfinity(drawingWithExtendToInfinityOption);
			}

			if (drawing is IDrawingWithShowAngleOption drawingWithShowAngleOption)
			{
				yield return _parameterFactory.CreateShowAngle(drawingWithShowAngleOption);
			}

			// Fill toggle comes before opacity, so the switch that enables opacity sits above it.
			if (drawing is IRectangle drawingRectangle)
			{
				yield return _parameterFactory.CreateFillAreaWithColor(drawingRectangle);
				yield return _parameterFactory.CreateOpacity(drawingRectangle);
			}
		}
	}
}
