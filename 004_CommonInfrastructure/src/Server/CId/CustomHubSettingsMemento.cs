using Common.Domain.Hub.Configurations;

namespace Common.Infrastructure.Server.CId
{
    /// <summary>
    /// Saved manual proxy endpoint and SSO address, used when the proxy list is switched off.
    /// </summary>
    public class CustomHubSettingsMemento : ICustomCidSettings
    {
        public string ProxyAddress { get; set; }

        public int ProxyPort { get; set; }

        public string SSOUrl { get; set; }
    }
}
