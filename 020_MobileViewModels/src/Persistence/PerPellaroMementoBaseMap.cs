/*
 * A generic mapper base that registers DefaultItem and Items for any per-user memento type.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence
{
    public class PerPellaroMementoBaseMap<TPerPellaroMemento, TMemento> : ClassMap<TPerPellaroMemento>
        where TPerPellaroMemento : PerPellaroMementoBase<TMemento>, new()
        where TMemento : class
    {
        /// <summary>
        /// The constructor is protected, so only subclasses such as the chart frame period map can
        /// be instantiated.
        /// </summary>
        protected PerPellaroMementoBaseMap()
        {
            // DefaultItem stays null unless set, so it is mapped as nullable. Items is mapped as a
            // dictionary keyed by user id.
            MapAsNullable(nameof(PerPellaroMementoBase<TMemento>.DefaultItem), m => m.DefaultItem, (t, value) => t.DefaultItem = value);
            MapAsDictionary(nameof(PerPellaroMementoBase<TMemento>.Items), m => m.Items, (t, value) => t.Items = value);
        }
    }
}
