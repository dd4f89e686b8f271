/*
 * A UI-thread plot line with a plot type and parameters, replaced together by Update, with an
 * Updated event.
 */
using System;
using dorlaTor.API;
using Mobile.Domain.Chart;

namespace Mobile.AlgoModel
{
	public interface IUIThreadLine : Indicators.ILineTypeHolder
	{
		PlotType PlotType { get; }
		LineParameters LineParameters { get; }

		void Update(LineParameters lineParameters, PlotType plotType);
		event Action Updated;
	}
}
