namespace Common.Domain.Hub.Configurations
{
    /// <summary>
    /// Chooses between the proxy list and the custom proxy from the custom settings.
    /// </summary>
    public interface ICIdConnectionConfiguration
    {
        /// <summary>
        /// If true - network client will connect by proxy addresses,
        /// otherwise network client will connect by proxy address in custom settings
        /// </summary>
        bool UseProxyList { get; set; }

        IStandardHubConfiguration StandardHubConfiguration { get; }

        ICustomCidSettings CustomCIdSettings { get; }
    }
}
