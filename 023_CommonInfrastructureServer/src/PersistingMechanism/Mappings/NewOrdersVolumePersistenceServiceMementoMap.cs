/*
 * Maps the DefaultVolumesPerSymbol property of NewOrdersVolumePersistenceServiceMemento by name
 * with a getter and setter lambda; it is the only property this map covers.
 */
namespace Common.Infrastructure.Server.PersistingMechanism.Mappings
{
	using Common.ViewModels.Orders.Create.Persistence;

	using Core.Mapper.Configuration;

	public class NewOrdersVolumePersistenceServiceMementoMap : ClassMap<NewOrdersVolumePersistenceServiceMemento>
	{
		public NewOrdersVolumePersistenceServiceMementoMap()
		{
			this.Map(nameof(NewOrdersVolumePersistenceServiceMemento.DefaultVolumesPerSymbol), memento => memento.DefaultVolumesPerSymbol, (memento, value) => memento.DefaultVolumesPerSymbol = value);
		}
	}
}
