/*
 * Builds the simple-share referral link from the configured referral base URL and the server's
 * simplified broker name. It exposes the result through the read-only Link property.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Parameters;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.PartnerProgram.SimpleShare
{
    /// <summary>
    /// PerDependency export, so each resolve builds a new instance and computes the link once
    /// at that moment.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISimpleShareLinkGenerationService))]
    public class SimpleShareLinkGenerationService : ISimpleShareLinkGenerationService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IServerParametersService _serverParametersService;

        public SimpleShareLinkGenerationService(IBuildConfiguration buildConfiguration, IServerParametersService serverParametersService)
        {
            _buildConfiguration = buildConfiguration;
            _serverParametersService = serverParametersService;
            // Both fields must be assigned before this call, because GenerateLink reads them.
            Link = GenerateLink();
        }

        public string Link { get; }

        private string GenerateLink()
        {
            var url = _buildConfiguration.PartnerInfo.ReferalUrlBase;
            var brokerName = _serverParametersService.ImmutableSimplifiedBrokerName;
            // For base "B" and broker name "X", this gives "B?simpleShare=yes&brokername=X". The
            // broker name is not escaped.
            return $"{url}?simpleShare=yes&brokername={brokerName}";
        }
    }
}
