/*
 * Ichimoku clouds for one indicator instance id, made of a Senkou Span A half and a Senkou Span B
 * half.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
	public interface IIchimokuCloudsViewModel : IDisposable
	{
		IIchimokuCloudsHalfViewModel SenkouSpanAClouds { get; }
		IIchimokuCloudsHalfViewModel SenkouSpanBClouds { get; }
		string IndicatorInstanceId { get; }
	}

}
