/*
 * Appends URL-encoded key=value pairs to a path as a query string, joined with "&".
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.FundsManagement
{
    [Export(InstanceKind.Single, typeof(IUrlLinkWithParametersBuilder))]
    public class UrlLinkWithParametersBuilder : IUrlLinkWithParametersBuilder
    {
        public string Build(string path, Dictionary<string, string> parameters)
        {
            // Null keys or values become empty strings before encoding. For example, {"a b":
            // "x&y"} yields "a+b=x%26y", because UrlEncode writes a space as "+".
            var stringParameters = parameters
                .Select(pair => $"{HttpUtility.UrlEncode(pair.Key.NullToEmptyString())}={HttpUtility.UrlEncode(pair.Value.NullToEmptyString())}")
                .ToArray();
            // The "?" is always added, so an empty dictionary gives "path?".
            return $"{path}?{string.Join("&", stringParameters)}";
        }
    }
}
