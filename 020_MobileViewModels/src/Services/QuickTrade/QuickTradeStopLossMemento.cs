/*
 * Persisted quick-trade stop-loss settings. A new instance starts disabled and non-trailing, uses
 * the enum's default trigger method, and has Pips set to -15, a negative value.
 */
using Common.Domain.Persistence;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Services.QuickTrade
{
	public class QuickTradeStopLossMemento : IProtectionViewModelMemento, IRootMemento
	{
		public QuickTradeStopLossMemento() => Pips = -15;

		public bool IsTrailingStopLoss { get; set; }

		public OrderTriggerMethod TriggerMethod { get; set; }

		public bool IsEnabled { get; set; }

		public decimal Pips { get; set; }
	}
}
