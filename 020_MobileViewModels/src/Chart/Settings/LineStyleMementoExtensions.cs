/*
 * Turns a stored line style into the indicator model's line style, passing the fields through in
 * order and converting the color with ToPclColor and then ToColorData.
 */
using Common.Domain.Extensions;
using Mobile.AlgoModel.Extensions;
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.Settings
{
	public static class LineStyleMementoExtensions
	{
		public static IndicatorLineStyle ToIndicatorLineStyle(this LineStyleMemento lineStyleMemento)
		{
			return new IndicatorLineStyle(
				lineStyleMemento.Type, 
				lineStyleMemento.Color.ToPclColor().ToColorData(), 
				lineStyleMemento.PlotType, 
				lineStyleMemento.LineDash, 
				lineStyleMemento.LineWidth);
		}
	}
}
