/*
 * Persisted quick-trade preference; a new instance starts with the mode enabled.
 */
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Services.QuickTrade
{
	public class QuickTradeServiceMemento : IRootMemento
	{
		public bool QuickTradeModeEnabled { get; set; } = true;
	}
}
