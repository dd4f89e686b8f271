/*
 * Keeps each symbol's default new-order size in a persisted memento keyed by symbol name. Values
 * are stored as volume and returned as quantity through the symbol's ToVolume and ToQuantity
 * conversions.
 */
using Core.Container.Attributes;
using Common.Domain.Extensions;
using Common.ViewModels.Orders.Create.Persistence;
using Core.Framework.Extension.Extensions;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    [Export(InstanceKind.Single, typeof(INewOrdersLotPersistenceService))]
    public class NewOrdersLotPersistenceService : INewOrdersLotPersistenceService
    {
        private readonly NewOrdersVolumePersistenceServiceMemento _memento;

        public NewOrdersLotPersistenceService(NewOrdersVolumePersistenceServiceMemento memento)
        {
            _memento = memento;
        }

        public decimal GetDefaultValueFor(ISymbol symbol)
        {
            if (_memento.DefaultVolumesPerSymbol.TryGetValue(symbol.Name, out var value))
            {
                return value.ToQuantity(symbol);
            }

            // decimal.MinValue is returned when no entry exists for this symbol name.
            return decimal.MinValue;
        }

        public void SetDefaultValue(ISymbol symbol, decimal value)
        {
            // Setting again for the same name overwrites the earlier entry.
            _memento.DefaultVolumesPerSymbol[symbol.Name] = value.ToVolume(symbol);
        }
    }
}
