/*
 * Keeps each symbol's default stake in a persisted memento keyed by symbol name. Unlike the lot
 * service, it stores and returns the value unchanged.
 */
using Common.ViewModels.Orders.Create.Persistence;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    [Export(InstanceKind.Single, typeof(INewOrdersStakePersistenceService))]
    public class NewOrdersStakePersistenceService : INewOrdersStakePersistenceService
    {
        private readonly NewOrdersStakePersistenceServiceMemento _memento;

        public NewOrdersStakePersistenceService(NewOrdersStakePersistenceServiceMemento memento)
        {
            _memento = memento;
        }

        public decimal GetDefaultValueFor(ISymbol symbol)
        {
            if (_memento.DefaultStakesPerSymbol.TryGetValue(symbol.Name, out var value))
            {
                return value;
            }

            // decimal.MinValue is returned when no stake has been stored for this symbol name.
            return decimal.MinValue;
        }

        public void SetDefaultValue(ISymbol symbol, decimal value)
        {
            // Symbols that share a name share one entry, and later writes replace earlier ones.
            _memento.DefaultStakesPerSymbol[symbol.Name] = value;
        }
    }
}
