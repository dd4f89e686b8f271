/*
 * Builds the mapping configuration by registering six map modules from the mobile infrastructure,
 * view model and domain layers, plus the common and server persistence modules.
 */
using Common.Infrastructure.Server.PersistingMechanism;
using Core.Mapper.Configuration;
using Mobile.Domain;
using Mobile.ViewModels;

namespace Mobile.Infrastructure.Persistence
{
    public class MapContainer : global::Core.Mapper.Configuration.MapContainer
    {
        public MapContainer()
        {
            // Registration runs in the constructor, so every instance carries the same module set.
            RegisterModule<MobileInfrastructureMapModule>();
            RegisterModule<MobileViewModelsMapModule>();
            RegisterModule<MobileDomainMapModule>();
            RegisterModule<Common.Infrastructure.Persistence.CommonPCLMapModule>();
            RegisterModule<ServerMementoMapModule>();
            RegisterModule<PclMementoMapModule>();
        }
    }
}
