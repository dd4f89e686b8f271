using Common.Domain.Analytic.Events;
using Common.Infrastructure.Server.Commands.Analytic.Events.Blotter;

namespace Mobile.ViewModels.Blotter.Analytic.Events
{
	/// <summary>
	/// No payload. The event type alone marks that the feed was opened.
	/// </summary>
	public class BlotterOpenedAnalyticEvent : IAnalyticEvent
	{
	}
}
