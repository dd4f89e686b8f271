/*
 * Maps the nullable tolerance flag to the key CheckTolerance. This is the only entry the memento
 * persists.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence
{
    public class ElronexQuickTradeCheckToleranceSettingsServiceMementoMap : ClassMap<ElronexQuickTradeCheckToleranceSettingsServiceMemento>
    {
        public ElronexQuickTradeCheckToleranceSettingsServiceMementoMap()
        {
            Map("CheckTolerance", memento => memento.CheckTolerance, (memento, b) => memento.CheckTolerance = b);
        }
    }
}
