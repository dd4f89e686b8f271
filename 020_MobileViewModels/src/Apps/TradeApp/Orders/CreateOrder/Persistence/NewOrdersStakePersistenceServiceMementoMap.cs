/*
 * Mapping configuration that reads and writes the memento's DefaultStakesPerSymbol dictionary as a
 * whole through a getter and a setter.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public class NewOrdersStakePersistenceServiceMementoMap : ClassMap<NewOrdersStakePersistenceServiceMemento>
    {
        public NewOrdersStakePersistenceServiceMementoMap()
        {
            Map(memento => memento.DefaultStakesPerSymbol,
                (memento, value) => memento.DefaultStakesPerSymbol = value);
        }
    }
}
