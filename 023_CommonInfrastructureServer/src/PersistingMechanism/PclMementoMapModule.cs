/*
 * Registers seven memento maps with the mapper, each keyed by its memento type: version data,
 * cloud parameters, last-logged user, order volumes, margin call values, chart cache paths and
 * watchlists.
 */
namespace Common.Infrastructure.Server.PersistingMechanism
{
	using Common.Domain.Connection;
	using Common.Infrastructure.Persistence.Mementoes;
	using Common.Infrastructure.Persistence.Mappings;
	using Common.Infrastructure.Server.ChartSource.Cache;
	using Common.Infrastructure.Server.Connection.CId.Alerts;
	using Common.Infrastructure.Server.Connection.CId.Watchlist;
	using Common.Infrastructure.Server.PersistingMechanism.Mappings;
	using Common.Infrastructure.Server.PersistingMechanism.Mappings.Hub.Alerts;
	using Common.Infrastructure.Server.PersistingMechanism.Users;
	using Common.ViewModels.Orders.Create.Persistence;

	using Core.Mapper.Configuration;

	public class PclMementoMapModule : MapModule
	{
		public PclMementoMapModule()
		{
			// Each registration passes a factory lambda rather than a map instance, so a map
			// object is built only when its lambda is invoked, not when this module is
			// constructed.
			this.Register<VersionMemento>(() => new VersionMementoMap());
			this.Register<CloudParametersMemento>(() => new CloudParametersMementoMap());
			this.Register<FrontendLastLoggedUserMemento>(() => new FrontendLastLoggedUserMementoMap());
			this.Register<NewOrdersVolumePersistenceServiceMemento>(() => new NewOrdersVolumePersistenceServiceMementoMap());
			this.Register<CIdMarginCallValuesMemento>(() => new CIdMarginCallValuesMementoMap());
			this.Register<ChartSourceFileCachePathProviderMemento>(() => new ChartSourceFileCachePathProviderMementoMap());
			this.Register<WatchlistCollectionStateRootMemento>(() => new WatchlistCollectionStateRootMementoMap());
		}
	}
}
