/*
 * Appends "#" and the current theme's analytic string to a request method name, except for names
 * that start with one of the listed prefixes.
 */
using System.Linq;
using Common.Domain.Application;
using Common.Domain.Application.Themes;

namespace Common.Infrastructure.Server.Trading
{
    public static class UpdateRequestMethodWithAnalyticThemeService
    {
        private static readonly string[] _methodNamesWithoutTheme = new[] { "blotter_Target", "blotter_Autochartist" };

        public static string AddTheme(string requestMethod, ICurrentThemeService currentThemeService)
        {
            // For example, "trade" becomes "trade#" plus the theme string, while
            // "blotter_Target_x" is returned unchanged.
            return _methodNamesWithoutTheme.Any(requestMethod.StartsWith)
                ? requestMethod
                : requestMethod + "#" + currentThemeService.CurrentTheme.ToAnalyticString();
        }
    }
}
