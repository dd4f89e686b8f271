/*
 * A persisted root memento holding an app kind; a new instance starts at AppKind.Trade.
 */
using Common.Domain.Persistence;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Navigation
{
	public class LastShownAppMemento : IRootMemento
	{
		public LastShownAppMemento()
		{
			AppKind = AppKind.Trade;
		}

		public AppKind AppKind { get; set; }
	}
}
