/*
 * Shared base for the demo and live mementos, holding the form choices their maps store: currency,
 * leverage, swap-free flag, arrangement type and expansion state.
 */
using Core.Container.Attributes;
using Common.Domain.Account;
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Login
{
    public class CreateTradingAccountMementoBase : IRootMemento
    {
        public string Currency { get; set; }
        public int Leverage { get; set; }
        public bool IsSwapFree { get; set; }
        public AccountArrangementType AccountArrangementType { get; set; }
        public bool AreAdvancedSettingsExpanded { get; set; }
    }
}
