/*
 * Analytic event with no data, recording that the blotter was opened.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.ViewModels.Blotter.Analytic.Events
{
	public class BlotterOpenedAnalyticEvent : IAnalyticEvent
	{
	}
}
