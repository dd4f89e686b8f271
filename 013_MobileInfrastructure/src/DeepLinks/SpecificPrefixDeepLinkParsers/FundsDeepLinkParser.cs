/*
 * Handles only the funds/fundonline path, optionally followed by one trailing slash at the end.
 * Any other funds path returns null, which the base class rejects as an invalid deep link.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class FundsDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "funds";
        private const string FundOnline = "fundonline";

        private readonly IFundsManagementBackStackService _fundsManagementBackStackService;
        /// <summary>
        /// The pattern is not anchored at the start, so text before funds in the path is not
        /// checked.
        /// </summary>
        private readonly Regex _fundOnlineLinkRegex = new Regex($"{Prefix}\\/{FundOnline}\\/?$");

        public FundsDeepLinkParser(IFundsManagementBackStackService fundsManagementBackStackService)
        {
            _fundsManagementBackStackService = fundsManagementBackStackService;
        }

        protected override async Task<IBackStackConfiguration> ParseInternal(string uri,
            IPublicCancellationToken publicCancellationToken)
        {
            // Opens the same deposit tab as a non-Elronex deposit link; this parser has no
            // Elronex branch.
            if (_fundOnlineLinkRegex.IsMatch(uri))
            {
                var parameters = new FundsManagementViewModelParameters()
                {
                    DesiredTabKind = FundsManagementTabKind.Deposits
                };

                // The service decides the actual back stack. If it yields null, the base class
                // also throws InvalidDeepLinkException. This is the only place the cancellation
                // token is used.
                return await _fundsManagementBackStackService.GetAvailableBackStack(parameters, publicCancellationToken);
            }

            return null;
        }
    }
}
