/*
 * Builds one log line that describes a blotter filter. It holds the trader logins of enabled and
 * disabled accounts, the excluded types and both alias lists, each joined with ", ". For example,
 * enabled accounts with logins 1001 and 1002 give "enabled logins: [1001, 1002]".
 */
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Extensions
{
    public static class BlotterFilterExtensions
    {
        public static string FormatForLogs(this Blotter.Filter.IBlotterFilter filter)
        {
            var excluded = filter.ExcludedTypes.JoinToString(", ");
            var enabledAccountLogins = filter.EnabledAccounts.Select(a => a.TraderLogin).JoinToString(", ");
            var disabledAccountLogins = filter.DisabledAccounts.Select(a => a.TraderLogin).JoinToString(", ");
            var autochartistAliases = filter.AutochartistAliases.JoinToString(", ");
            var tradingCentralAliases = filter.TradingCentralAliases.JoinToString(", ");
            return $"enabled logins: [{enabledAccountLogins}], disabled logins: [{disabledAccountLogins}], excluded types: [{excluded}], autochartistAliases: [{autochartistAliases}], tradingCentralAliases: {tradingCentralAliases}";
        }
    } 
}
