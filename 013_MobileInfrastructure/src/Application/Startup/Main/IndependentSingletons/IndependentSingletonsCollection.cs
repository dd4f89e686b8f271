/*
 * Holds the local GUI settings storage, map container and protobuf message serializer that are
 * built before the main container exists. The bootstrapper passes them as one object to singleton
 * initialization and to main container configuration.
 */
using Common.Connection.Serialization;
using Common.Infrastructure.Server.GuiSettings;
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons
{
    public class IndependentSingletonsCollection
    {
        /// <summary>
        /// Stores the three instances exactly as given, with no null checks, so a null argument
        /// only shows up when a consumer reads the property.
        /// </summary>
        public IndependentSingletonsCollection(ILocalGuiSettingsStorage localGuiSettingsStorage,
                                               IMapContainer mapContainer,
                                               IProtoMessageSerializer protoMessageSerializer)
        {
            this.LocalGuiSettingsStorage = localGuiSettingsStorage;
            this.MapContainer = mapContainer;
            this.ProtoMessageSerializer = protoMessageSerializer;
        }

        public ILocalGuiSettingsStorage LocalGuiSettingsStorage { get; }
        public IMapContainer MapContainer { get; }
        public IProtoMessageSerializer ProtoMessageSerializer { get; }
    }
}
