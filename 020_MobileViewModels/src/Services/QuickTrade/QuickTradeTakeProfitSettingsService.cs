/*
 * Exposes the quick-trade take-profit enabled flag and pips value stored in its memento.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Services.QuickTrade
{
	[Export(InstanceKind.Single, typeof(IQuickTradeTakeProfitSettingsService))]
	public class QuickTradeTakeProfitSettingsService : IQuickTradeTakeProfitSettingsService
	{
		private readonly IQuickTradeService _quickTradeService;
		private readonly QuickTradeTakeProfitMemento _quickTradeTakeProfitMemento;

		public QuickTradeTakeProfitSettingsService(QuickTradeTakeProfitMemento quickTradeTakeProfitMemento,
			IQuickTradeService quickTradeService)
		{
			_quickTradeTakeProfitMemento = quickTradeTakeProfitMemento;
			_quickTradeService = quickTradeService;
		}

		public bool IsEnabled
		{
			// True only when the stored flag is set and protection is allowed. The setter ignores
			// the protection rule, so a stored true reappears once protection becomes allowed
			// again.
			get => _quickTradeTakeProfitMemento.IsEnabled && _quickTradeService.IsQuickTradeProtectionAllowed;
			set => _quickTradeTakeProfitMemento.IsEnabled = value;
		}

		public decimal Pips
		{
			get => _quickTradeTakeProfitMemento.Pips;
			set => _quickTradeTakeProfitMemento.Pips = value;
		}
	}
}
