/*
 * Builds the quick trade settings tab, which adds a market range editor to the stop loss and take
 * profit editors that the base class owns. The base class keeps the enabled flag in step with the
 * quick trade service. This class derives IsMarketRangeVisible from that flag and recomputes it
 * each time the flag changes. It creates the market range view model itself and disposes it before
 * the base disposes its own children.
 */
using Common.Domain.Persistence;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public class GenericQuickTradeSettingsTabViewModel : QuickTradeSettingsTabViewModelBase, IGenericQuickTradeSettingsTabViewModel
    {
	    private readonly ICalculatedField<bool> _isMarketRangeVisibleField;

		public GenericQuickTradeSettingsTabViewModel(IQuickTradeService quickTradeService,
			IFactory<IQuickTradeMarketRangeViewModel> quickTradeSettingsMarketRangeViewModelFactory,
			IFactory<IQuickTradeStopLossViewModel> quickTradeSettingsStopLossViewModelFactory,
			IFactory<IQuickTradeTakeProfitViewModel> quickTradeSettingsTakeProfitViewModelFactory,
			IPersistenceService persistenceService)
			: base(quickTradeService, quickTradeSettingsStopLossViewModelFactory, quickTradeSettingsTakeProfitViewModelFactory, persistenceService)
		{
			ThreadAssert.IsMain();
			MarketRangeViewModel = quickTradeSettingsMarketRangeViewModelFactory.Create();
			// The base constructor has already seeded the enabled flag from the service, so the
			// first visibility value matches the stored setting.
			_isMarketRangeVisibleField = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsMarketRangeVisible), CalculateMarketRangeVisibility);
		}

	    public IQuickTradeMarketRangeViewModel MarketRangeViewModel { get; }

		public bool IsMarketRangeVisible => _isMarketRangeVisibleField.Value;

		private bool CalculateMarketRangeVisibility() => IsQuickTradeModeEnabled;

		protected override void OnQuickTradeModeEnabledChanged()
		{
			base.OnQuickTradeModeEnabledChanged();
			// Runs after the base handler has pushed the new flag to the service and started the
			// save.
			_isMarketRangeVisibleField.Refresh();
		}

		public override void Dispose()
		{
			MarketRangeViewModel.Dispose();
			base.Dispose();
		}
    }
}
