/*
 * Persistable root memento holding the cloud connection settings: the server address, host and
 * port, product and plant identifiers, broker name, proxy configuration and the BPA choice.
 */
using Common.Domain.Persistence;

namespace Common.Domain.Connection
{
    public class CloudParametersMemento : IRootMemento, IStorableMemento
    {
        public CloudParametersMemento()
        {
            // Defaults for a fresh memento: BPA chosen, and a proxy configuration that is empty
            // but present for readers to use.
            IsBPAChosen = true;
            ProxyConfiguration = new ProxyConfigurationMemento();
        }

        public string Server { get; set; }
        public int TradingPort { get; set; }
        public bool IsBPAChosen { get; set; }
        public ProxyConfigurationMemento ProxyConfiguration { get; set; }
        public string ProductId { get; set; }
        public string PlantId { get; set; }
        public string ImmutableSimplifiedBrokerName { get; set; }
        public string HostName { get; set; }
    }
}
