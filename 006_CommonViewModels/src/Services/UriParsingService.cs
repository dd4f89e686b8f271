/*
 * Parses a URL's query and fragment into dictionaries of unescaped keys and values. ParceUrl lets
 * Uri split the address. Each part then loses its leading marker, is split on '&' into pairs, and
 * each pair is split on its first '=' into key and value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;

namespace Common.ViewModels.Services
{
    [Export(InstanceKind.Single, typeof(IUriParsingService))]
    public class UriParsingService : IUriParsingService
    {
        private readonly char[] _fragmentsSeparator = { '&' };
        private static readonly char[] _keyValueSeparator = { '=' };

        public UriParsingService()
        {
        }

        public Dictionary<string, string> ParceFragment(string fragment)
        {
            var fragmentString = RemovePrefix("#", fragment);

            return ConvertToDictionary(fragmentString);
        }

        public Dictionary<string, string> ParceQuery(string query)
        {
            var fragmentString = RemovePrefix("?", query);

            return ConvertToDictionary(fragmentString);
        }

        public UriParcingResult ParceUrl(string url)
        {
            // new Uri throws on relative or malformed input, so only absolute URLs can be parsed
            // here.
            var uri = new Uri(url);

            var fragments = ParceFragment(uri.Fragment);

            var query = ParceQuery(uri.Query);

            return new UriParcingResult(query, fragments);
        }

        private Dictionary<string, string> ConvertToDictionary(string fragmentString)
        {
            // Empty segments from "&&" or a trailing '&' are dropped. A repeated key keeps its
            // last value, so "a=1&a=2" gives a=2.
            var keyValuePairs = fragmentString
                .Split(_fragmentsSeparator, StringSplitOptions.RemoveEmptyEntries)
                .Select(SplitByKeyAndValue);

            var dictionary = new Dictionary<string, string>();

            foreach (var keyValuePair in keyValuePairs)
            {
                dictionary[keyValuePair.Key] = keyValuePair.Value;
            }

            return dictionary;
        }

        private static string RemovePrefix(string prefix, string source)
        {
            // Only one leading marker is removed, and input without it is used as it is, so
            // ParceQuery("x=1") also works.
            if (!source.StartsWith(prefix))
            {
                return source;
            }

            return source.Remove(0, prefix.Length);
        }

        private static KeyValuePair<string, string> SplitByKeyAndValue(string s)
        {
            // The limit of 2 keeps any later '=' inside the value, so "t=a=b" gives key t and
            // value "a=b". A segment with no '=', such as "flag", gives a null value.
            var splitted = s.Split(_keyValueSeparator, 2);

            var key = Uri.UnescapeDataString(splitted[0]);
            var value = splitted.Length == 2
                ? Uri.UnescapeDataString(splitted[1])
                : null;

            return new KeyValuePair<string, string>(key, value);
        }
    }
}
