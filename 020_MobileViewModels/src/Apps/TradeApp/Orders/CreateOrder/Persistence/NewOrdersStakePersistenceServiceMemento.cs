/*
 * Root memento holding the default stake per symbol name, which starts as an empty dictionary.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public class NewOrdersStakePersistenceServiceMemento : IRootMemento
    {
        public Dictionary<string, decimal> DefaultStakesPerSymbol { get; set; } = new Dictionary<string, decimal>();
    }
}
