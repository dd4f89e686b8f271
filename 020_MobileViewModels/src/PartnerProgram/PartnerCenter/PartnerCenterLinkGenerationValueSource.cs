/*
 * Builds the partner referral link as a string value that must be used on the main thread.
 * CalculateValue produces the link. When the trading account info is updated, or the current
 * linked account is invalidated, the handlers call the inherited Invalidate. Dispose removes both
 * subscriptions.
 */
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Extensions;
using Common.Domain.Parameters;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using System;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    [Export(InstanceKind.PerDependency, typeof(IPartnerCenterLinkGenerationValueSource))]
    public class PartnerCenterLinkGenerationValueSource : ValueSourcePerDependency<string>, IPartnerCenterLinkGenerationValueSource
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IServerParametersService _serverParametersService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;

        public PartnerCenterLinkGenerationValueSource(
            IBuildConfiguration buildConfiguration, 
            ICurrentLinkedAccountProvider currentLinkedAccountProvider,
            ITradingAccountInfo tradingAccountInfo, 
            IServerParametersService serverParametersService) : base(ThreadKind.Main)
        {
            // The constructor must run on the main thread, matching the ThreadKind.Main passed to
            // the base class.
            ThreadAssert.IsMain();

            _buildConfiguration = buildConfiguration;
            _currentLinkedAccountProvider = currentLinkedAccountProvider;
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated += OnCurrentLinkedAccountInvalidated;
            _tradingAccountInfo = tradingAccountInfo;
            _serverParametersService = serverParametersService;
            _tradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
        }

        private void OnTradingAccountInfoUpdated()
        {
           Invalidate();
        }

        private void OnCurrentLinkedAccountInvalidated()
        {
            Invalidate();
        }

        /// <summary>
        /// Returns an empty string when the account is not a partner or there is no linked account
        /// with a trader id. Otherwise it returns the referral base URL with five query parameters.
        /// For example, trader id 42 yields "...&amp;ibTraderId=42&amp;brokerName=...".
        /// </summary>
        protected override string CalculateValue()
        {
            ThreadAssert.IsMain();

            if (!_tradingAccountInfo.IsPartner)
            {
                return string.Empty;
            }

            // The null-conditional gives a null trader id when no linked account is present, and
            // the HasValue check below handles it.
            var traderId = _currentLinkedAccountProvider.CurrentLinkedAccount.Value?.TraderId;
            
            if (!traderId.HasValue)
            {
                return string.Empty;
            }
            
            var url = _buildConfiguration.PartnerInfo.ReferalUrlBase;
            // The web link is placed inside another URL's query, so it is escaped with
            // Uri.EscapeDataString. A null link becomes an empty string, so the escape call never
            // receives null.
            var webLink = Uri.EscapeDataString(_buildConfiguration.PartnerInfo.GetCTraderWebLink() ?? string.Empty);
            var plantId = _serverParametersService.PlantId;
            var enviromentName = _tradingAccountInfo.EnvironmentName;
            var brokerName = _serverParametersService.ImmutableSimplifiedBrokerName;

            // The plant id, environment name, trader id and broker name are inserted as they are,
            // without escaping.
            return $"{url}?url={webLink}&ibPlantId={plantId}&ibEnvironmentName={enviromentName}&ibTraderId={traderId}&brokerName={brokerName}";
        }

        /// <summary>
        /// Both event handlers are detached so that this instance stops reacting to account
        /// changes.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated -= OnCurrentLinkedAccountInvalidated;
            _tradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
        }
    }
}
