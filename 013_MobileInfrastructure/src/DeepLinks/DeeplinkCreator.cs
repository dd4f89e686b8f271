/*
 * Builds absolute https deep links from a host read once from build configuration at construction,
 * an optional relative path and an optional account login sent as the acc query parameter.
 */
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.DeepLinks
{
    [Export(InstanceKind.Single, typeof(IDeeplinkCreator))]
    public class DeeplinkCreator : IDeeplinkCreator
    {
        public const string WatchlistsLink = "watchlists";

        public const string HistoryTabLink = "history";
        
        public const string PositionsTabLink = "positions";

        public const string TransactionsTabLink = "transactions";

        public const string DepositLink = "deposit";

        public const string AccountParameterKey = "acc";

        private readonly string _deepLinkHost;

        public DeeplinkCreator(IBuildConfiguration buildConfiguration)
        {
            _deepLinkHost = buildConfiguration.DeeplinkHost;
        }

        public string CreateAbsolute(int? accountLogin, string relativeLink = null)
        {
            var link = relativeLink ?? string.Empty;
            var parameter = accountLogin != null ? $"?{AccountParameterKey}={accountLogin}" : string.Empty;

            return $"https://{_deepLinkHost}/{link}{parameter}";
        }
    }
}
