/*
 * Exposes the quick-trade stop-loss settings kept in the memento and applies the quick-trade
 * service's protection rule when the enabled flag is read.
 */
using Common.Domain.Trading.Protection;
using Core.Container.Attributes;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Services.QuickTrade
{
	[Export(InstanceKind.Single, typeof(IQuickTradeStopLossSettingsService))]
	public class QuickTradeStopLossSettingsService : IQuickTradeStopLossSettingsService
	{
		private readonly IQuickTradeService _quickTradeService;
		private readonly QuickTradeStopLossMemento _quickTradeStopLossMemento;

		public QuickTradeStopLossSettingsService(QuickTradeStopLossMemento quickTradeStopLossMemento,
			IQuickTradeService quickTradeService)
		{
			_quickTradeStopLossMemento = quickTradeStopLossMemento;
			_quickTradeService = quickTradeService;
		}

		public bool IsEnabled
		{
			// Reads false whenever protection is not allowed. The setter still stores the
			// requested value, so a stored true shows again once protection is allowed.
			get => _quickTradeStopLossMemento.IsEnabled && _quickTradeService.IsQuickTradeProtectionAllowed;
			set => _quickTradeStopLossMemento.IsEnabled = value;
		}

		public decimal Pips
		{
			get => _quickTradeStopLossMemento.Pips;
			set => _quickTradeStopLossMemento.Pips = value;
		}

		public OrderTriggerMethod? TriggerMethod
		{
			get => _quickTradeStopLossMemento.TriggerMethod;
			set
			{
				// The memento field cannot hold null, so assigning null is ignored and the
				// previous method is kept; reads therefore never return null.
				if (value != null)
					_quickTradeStopLossMemento.TriggerMethod = value.Value;
			}
		}

		public bool IsTrailingStopLoss
		{
			get => _quickTradeStopLossMemento.IsTrailingStopLoss;
			set => _quickTradeStopLossMemento.IsTrailingStopLoss = value;
		}
	}
}
