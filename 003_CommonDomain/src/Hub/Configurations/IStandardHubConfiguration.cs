using Common.Domain.Account;

namespace Common.Domain.Hub.Configurations
{
    /// <summary>
    /// Contains settings of <see cref="PlatformType.Forex4Hub" /> and <see cref="PlatformType.Web" />.
    /// </summary>
    public interface IStandardHubConfiguration
    {
        /// <summary>
        /// SSO address and hub web socket port for the standard hub setup.
        /// </summary>
        string SSOUrl { get; }

        int HubWebSocketPort { get; }
    }
}
