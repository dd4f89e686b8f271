/*
 * A persisted tolerance-check flag that is nullable but starts as true.
 */
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Persistence
{
    public class ElronexQuickTradeCheckToleranceSettingsServiceMemento : IRootMemento
    {
        public bool? CheckTolerance { get; set; } = true;
    }
}
