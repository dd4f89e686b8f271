/*
 * Holds default volumes keyed by symbol name. The constructor starts with an empty dictionary, so
 * the service can read it without a null check.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;

namespace Common.ViewModels.Orders.Create.Persistence
{
    public class NewOrdersVolumePersistenceServiceMemento : IRootMemento
    {
        public NewOrdersVolumePersistenceServiceMemento()
        {
            DefaultVolumesPerSymbol = new Dictionary<string, decimal>();
        }

        public Dictionary<string, decimal> DefaultVolumesPerSymbol { get; set; }
    }
}
