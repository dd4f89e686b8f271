using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class DepositDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "deposit";
        private readonly IFundsManagementBackStackService _fundsManagementBackStackService;
        private readonly bool _isElronexBroker;

        public DepositDeepLinkParser(IFundsManagementBackStackService fundsManagementBackStackService,
            bool isElronexBroker)
        {
            _fundsManagementBackStackService = fundsManagementBackStackService;
            _isElronexBroker = isElronexBroker;
        }

        /// <summary>
        /// Elronex brokers go straight to quick deposit without asking the funds service. Others
        /// get funds management with the deposit tab preferred. The rest of the path is ignored. A
        /// null back stack is rejected as invalid.
        /// </summary>
        protected override async Task<IBackStackConfiguration> ParseInternal(string uri,
            IPublicCancellationToken publicCancellationToken)
        {
            if (_isElronexBroker) return BackStackConfigurationFactory.TradeApp.Create<ElronexQuickDepositViewModel>();
            var parameters = new FundsManagementViewModelParameters()
            {
                DesiredTabKind = FundsManagementTabKind.Deposits
            };
            return await _fundsManagementBackStackService.GetAvailableBackStack(parameters, publicCancellationToken);
        }
    }
}
