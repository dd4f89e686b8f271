/*
 * Returns the Url of the redirect destination with the display name given in the code. It returns
 * null when none matches, and SingleOrDefault throws when more than one matches.
 */
using System.Linq;
using Common.Domain.Application.Configuration;

namespace Common.Domain.Extensions
{
    public static class PartnerInfoExtensions
    {
         public static string GetCTraderWebLink(this IPartnerInfo partnerInfo)
         {
             return partnerInfo.RedirectDestinations.SingleOrDefault(r => r.DisplayName == "cTrader Web")?.Url;
         }
    }
}
