/*
 * Reads and writes the CheckTolerance quick-trade setting straight through to the injected Elronex
 * memento, so the value lives only in that memento.
 */
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Services.QuickTrade.Elronex
{
    public class ElronexQuickTradeCheckToleranceSettingsService : IQuickTradeCheckToleranceSettingsService
    {
        private readonly ElronexQuickTradeCheckToleranceSettingsServiceMemento _settingsServiceMemento;

        public ElronexQuickTradeCheckToleranceSettingsService(ElronexQuickTradeCheckToleranceSettingsServiceMemento settingsServiceMemento)
        {
            _settingsServiceMemento = settingsServiceMemento;
        }

        /// <summary>
        /// Null passes through unchanged in both directions.
        /// </summary>
        public bool? CheckTolerance
        {
            get => _settingsServiceMemento.CheckTolerance;
            set => _settingsServiceMemento.CheckTolerance = value;
        }
    }
}
