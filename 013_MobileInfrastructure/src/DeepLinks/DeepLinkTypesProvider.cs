/*
 * Holds the path segment names for deep links as string constants; Watchlists, History, Positions,
 * Transactions and Deposit have the same values as DeeplinkCreator's link constants.
 */
namespace Mobile.Infrastructure.DeepLinks
{
    public class DeepLinkTypesProvider
    {
        public const string Watchlists = "watchlists";

        public const string History = "history";

        public const string Positions = "positions";

        public const string Transactions = "transactions";

        public const string Search = "search";

        public const string Deposit = "deposit";

        public const string Tutorial = "tutorial";
    }
}
