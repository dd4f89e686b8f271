/*
 * A root memento for the quick-trade take-profit setting. It is disabled by default, and Pips is
 * preset to 15.
 */
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Persistence
{
    public class QuickTradeTakeProfitMemento : IProtectionViewModelMemento, IRootMemento
    {
        public QuickTradeTakeProfitMemento()
        {
            Pips = 15;
        }

        public bool IsEnabled { get; set; }

        public decimal Pips { get; set; }
    }
}
