/*
 * Remembers a default order volume per symbol name in a shared memento dictionary.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.Orders.Create.Persistence
{
    [Export(InstanceKind.Single, typeof(INewOrdersPersistenceService), typeof(INewOrdersVolumePersistenceService))]
    public class NewOrdersVolumePersistenceService : INewOrdersVolumePersistenceService
    {
        private readonly NewOrdersVolumePersistenceServiceMemento _memento;

        public NewOrdersVolumePersistenceService(NewOrdersVolumePersistenceServiceMemento memento)
        {
            _memento = memento;
        }

        public decimal GetDefaultValueFor(ISymbol symbol)
        {
            // Falls back to the symbol's minimum volume when no value is stored for its name.
            return _memento.DefaultVolumesPerSymbol.GetOrCreateItem(symbol.Name, () => symbol.VolumeConstraints.Min);
        }

        public void SetDefaultValue(ISymbol symbol, decimal volume)
        {
            // Keys by symbol name, so symbols with the same name share one value. The indexer
            // overwrites any earlier volume.
            _memento.DefaultVolumesPerSymbol[symbol.Name] = volume;
        }
    }
}
