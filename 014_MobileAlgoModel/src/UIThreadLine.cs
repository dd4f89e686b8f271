/*
 * Holds one plotted line's fixed type name with its replaceable parameters and plot type. Update
 * swaps both values before raising Updated, so listeners read the new state.
 */
using dorlaTor.API;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Indicators;
using Mobile.Domain.Chart;
using System;

namespace Mobile.AlgoModel
{
	public class UIThreadLine : IUIThreadLine, ILineTypeHolder
	{
		public UIThreadLine(string type, LineParameters lineParameters, PlotType plotType)
		{
			Type = type;
			LineParameters = lineParameters;
			PlotType = plotType;
		}

		public event Action Updated;
		public PlotType PlotType { get; private set; }
		public LineParameters LineParameters { get; private set; }

		public string Type { get; }

		public void Update(LineParameters lineParameters, PlotType plotType)
		{
			LineParameters = lineParameters;
			PlotType = plotType;
			Updated.Raise();
		}
	}
}
