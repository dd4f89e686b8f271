using Common.Domain.Persistence;

namespace Common.Infrastructure.Server.CId
{
    /// <summary>
    /// Saved choice between the proxy list and the custom hub settings. A user who never changed it
    /// connects by the proxy list.
    /// </summary>
    public class HubConnectionConfigurationMemento : IRootMemento, IStorableMemento
    {
        public HubConnectionConfigurationMemento()
        {
            UseProxyList = true;
            CustomHubSettings = new CustomHubSettingsMemento();
        }

        public bool UseProxyList { get; set; }

        public CustomHubSettingsMemento CustomHubSettings { get; set; }
    }
}
