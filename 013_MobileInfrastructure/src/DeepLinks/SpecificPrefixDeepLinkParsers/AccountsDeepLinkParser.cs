/*
 * Maps an accounts path onto one of three trade-app screens: sign-in, demo sign-up or live
 * sign-up. ParseInternal tries the three regexes in that order and takes the first non-null
 * result. If none match it yields null, which the base class turns into InvalidDeepLinkException.
 * The broker flag passed to the constructor only changes which manage-accounts screen a sign-in
 * link opens.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Login.Live;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class AccountsDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "accounts";
        private const string SignUpDemo = "sign-up-demo";
        private const string SignUpLive = "sign-up-live";
        private const string SignIn = "sign-in";

        /// <summary>
        /// The pattern is not anchored at the start, so a leading slash or earlier text is allowed.
        /// It must end right after sign-in, with at most one trailing slash: "/accounts/sign-in/"
        /// matches and "/accounts/sign-in/x" does not.
        /// </summary>
        private readonly Regex _signInDeepLinkRegex = new Regex($"{Prefix}\\/sign-in\\/?$");
        private readonly bool _isElronexBroker;
        private readonly Regex _signUpDemoDeepLinkRegex = new Regex($"{Prefix}\\/sign-up-demo\\/?$");
        private readonly Regex _signUpLiveDeepLinkRegex = new Regex($"{Prefix}\\/sign-up-live\\/?$");

        public AccountsDeepLinkParser(bool isElronexBroker)
        {
            _isElronexBroker = isElronexBroker;
        }

        /// <summary>
        /// All work is synchronous: the cancellation token is not consulted and the result is
        /// wrapped with Task.FromResult.
        /// </summary>
        protected override Task<IBackStackConfiguration> ParseInternal(string uri,
            IPublicCancellationToken publicCancellationToken)
        {
            return Task.FromResult(TryParseSignInDeepLink(uri)
                                   ?? TryParseSignUpDemoDeepLink(uri)
                                   ?? TryParseSignUpLiveDeepLink(uri));
        }

        /// <summary>
        /// Returns null rather than throwing, so the ?? chain in ParseInternal can fall through to
        /// the sign-up checks.
        /// </summary>
        private IBackStackConfiguration TryParseSignInDeepLink(string uri)
        {
            if (!_signInDeepLinkRegex.IsMatch(uri)) return null;

            return ComposeManageAccountsDeepLink();
        }

        private IBackStackConfiguration TryParseSignUpLiveDeepLink(string uri)
        {
            if (!_signUpLiveDeepLinkRegex.IsMatch(uri)) return null;

            return ComposeLiveAccountDeepLink();
        }

        private IBackStackConfiguration TryParseSignUpDemoDeepLink(string uri)
        {
            if (!_signUpDemoDeepLinkRegex.IsMatch(uri)) return null;

            return ComposeCreateDemoAccountLink();
        }

        /// <summary>
        /// A sign-in link opens the manage-accounts screen, using the Elronex variant when the
        /// broker flag is set.
        /// </summary>
        private IBackStackConfiguration ComposeManageAccountsDeepLink()
        {
            if (!_isElronexBroker)
                return BackStackConfigurationFactory.TradeApp.Create<ManageAccountsViewModel>();
            return BackStackConfigurationFactory.TradeApp.Create<ElronexManageAccountsViewModel>();
        }

        private static IBackStackConfiguration ComposeCreateDemoAccountLink()
        {
            return BackStackConfigurationFactory.TradeApp.Create<CreateDemoAccountViewModel>();
        }

        private static IBackStackConfiguration ComposeLiveAccountDeepLink()
        {
            return BackStackConfigurationFactory.TradeApp.Create<CreateLiveAccountViewModel>();
        }
    }
}
