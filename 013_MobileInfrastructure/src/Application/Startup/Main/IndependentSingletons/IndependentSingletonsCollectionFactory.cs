/*
 * Builds the IndependentSingletonsCollection during startup and times the whole step as
 * CreateIndependentSingletons. The map container and the serializer are constructed directly. The
 * settings storage takes its path service, binary serializer and file service from the root
 * container given to the constructor. The serializer's buffer pool comes from the static
 * RootResolver instead, so RootResolver must already be initialized when Create is called, which
 * RootBootstrapper does before it starts main bootstrapping.
 */
using Common.Connection.Connection.Services;
using Common.Connection.Implementation;
using Common.Connection.Serialization;
using Common.Domain.Application.Configuration;
using Common.Infrastructure.Server.GuiSettings;
using Core.Container;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Serialization;
using Core.Mapper.Configuration;
using Mobile.Domain.Application;
using Mobile.Domain.Threading;
using Mobile.Infrastructure.Connection.Mappings;
using Mobile.Infrastructure.Persistence;

namespace Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons
{
    public class IndependentSingletonsCollectionFactory : IIndependentSingletonsCollectionFactory
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ILifetimeScope _rootContainer;

        public IndependentSingletonsCollectionFactory(IBuildConfiguration buildConfiguration, ILifetimeScope rootContainer)
        {
            this._buildConfiguration = buildConfiguration;
            this._rootContainer = rootContainer;
        }

        public IndependentSingletonsCollection Create()
        {
            using (StartupPerformanceService.Instance.Measure("CreateIndependentSingletons"))
            {
                var mapContainer = this.CreateMapContainer();

                // Messages are mapped with the mobile set of protobuf message types, and the
                // buffer pool is resolved through RootResolver rather than _rootContainer.
                var protoMessageSerializer = new ProtoMessageSerializer(new ProtobufMessageMapper(new MobileProtoMessageTypesProvider()), RootResolver.Instance.Resolve<IBufferPoolService>());

                var localGuiSettingsStorage = this.CreateLocalGuiSettingsStorage();

                return new IndependentSingletonsCollection(localGuiSettingsStorage, mapContainer, protoMessageSerializer);
            }
        }

        private IMapContainer CreateMapContainer()
        {
            return new Persistence.MapContainer();
        }

        /// <summary>
        /// Each call builds a new storage, and Create calls it once per collection.
        /// </summary>
        private LocalGuiSettingsStorage CreateLocalGuiSettingsStorage()
        {
            var guiSettingsPathService = this._rootContainer.Resolve<IGuiSettingsPathService>();

            var storage = new LocalGuiSettingsStorage(this._rootContainer.Resolve<IBinarySerializer>(), guiSettingsPathService, this._rootContainer.Resolve<Core.Framework.Extension.FileManagement.IFileService>(), new Core.GuiSettings.Model.GuiSettingsSectionSerializer());

            return storage;
        }

    }
}
