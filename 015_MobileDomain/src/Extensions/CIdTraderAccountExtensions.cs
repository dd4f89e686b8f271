/*
 * Trader account helpers: a display string made of the localized demo-or-live label, a dash and
 * the login, and a match test against a follower.
 */
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Mobile.Domain.Copy.Followers;

namespace Mobile.Domain.Extensions
{
    public static class CIdTraderAccountExtensions
    {
        public static string GetEnvironmentAndLoginFormatted(this ICIdTraderAccount cIdTraderAccount) => 
            $"{cIdTraderAccount.IsLive.IsLiveToLocalizedDemoOrLive()} - {cIdTraderAccount.TraderLogin}";

        /// <summary>
        /// Both the login and the plant id must be equal, so the same login on another plant does
        /// not match.
        /// </summary>
        public static bool IsTraderAccountFor(this ICIdTraderAccount account, IFollower follower) =>
            account.TraderLogin == follower.TraderLogin && 
            account.PlantId == follower.PlantId;
    }
}
