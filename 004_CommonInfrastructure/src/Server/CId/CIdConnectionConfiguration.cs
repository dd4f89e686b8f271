using Common.Domain.Hub.Configurations;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.CId
{
    /// <summary>
    /// The proxy-list choice and the custom settings are kept in the saved hub memento; the
    /// standard hub settings come from the build.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICIdConnectionConfiguration))]
    public class CIdConnectionConfiguration : ICIdConnectionConfiguration
    {
        private readonly HubConnectionConfigurationMemento _memento;

        public CIdConnectionConfiguration(HubConnectionConfigurationMemento memento, IStandardHubConfiguration standardHubConfiguration)
        {
            _memento = memento;
            StandardHubConfiguration = standardHubConfiguration;
        }

        public bool UseProxyList
        {
            get => _memento.UseProxyList;
            set => _memento.UseProxyList = value;
        }

        public IStandardHubConfiguration StandardHubConfiguration { get; }

        public ICustomCidSettings CustomCIdSettings => _memento.CustomHubSettings;
    }
}
