/*
 * Captures the application name, broker name, two-part version and revision number from the build
 * configuration once, at construction. Later changes to that configuration are not seen.
 */
namespace Common.Domain.Application.Configuration
{
    public class ProductInfoProvider : IProductInfoProvider
    {
        public ProductInfoProvider(IBuildConfiguration buildConfiguration)
        {
            ApplicationName = buildConfiguration.ApplicationName;
            // This reads through BrokerInfo, so the build configuration must supply one.
            BrokerName = buildConfiguration.BrokerInfo.BrokerName;
            TwoComponentVersion = buildConfiguration.TwoComponentVersion;
            RevisionNumber = buildConfiguration.RevisionNumber;
        }

        public string TwoComponentVersion { get; }
        public string RevisionNumber { get; }
        public string BrokerName { get; }
        public string ApplicationName { get; }
    }
}
