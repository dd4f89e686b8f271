/*
 * Writable proxy address, proxy port and SSO URL settings.
 */
namespace Common.Domain.Hub.Configurations
{
    public interface ICustomCidSettings
    {
        string ProxyAddress { get; set; }

        int ProxyPort { get; set; }

        string SSOUrl { get; set; }
    }
}
