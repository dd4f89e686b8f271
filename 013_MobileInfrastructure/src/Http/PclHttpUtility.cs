/*
 * Splits a URI's query into a dictionary of decoded names and values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Infrastructure.Http
{
    public static class PclHttpUtility
    {
        public static Dictionary<string, string> ParseQueryString(Uri uri)
        {
            // Pieces without exactly one "=" are dropped, so "?a=1&b&c=2=3" gives only {a: "1"}. A
            // repeated name makes ToDictionary throw, and UnescapeDataString leaves "+" as it is.
            return uri.Query
                .Substring(uri.Query.IndexOf('?') + 1)
                .Split('&')
                .Select(o => o.Split('='))
                .Where(items => items.Count() == 2)
                .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => Uri.UnescapeDataString(pair[1]));
        }
    }
}
