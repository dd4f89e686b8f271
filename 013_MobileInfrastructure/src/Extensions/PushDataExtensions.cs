/*
 * Renders a push payload's data as key:value pairs joined by comma and space, so a=1 and b=2 give
 * "a:1, b:2".
 */
using System.Linq;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Pushes.Messages;

namespace Mobile.Infrastructure.Extensions
{
    public static class PushDataExtensions
    {
        public static string FormatForLog(this IPushData push)
        {
            return push.Data.Select(kvp => $"{kvp.Key}:{kvp.Value}").JoinToString(", ");
        }
    }
}
