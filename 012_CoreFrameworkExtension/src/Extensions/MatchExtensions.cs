/*
 * Parses a named group of a regex match as an int; an empty or non-numeric group throws
 * FormatException.
 */
using System.Text.RegularExpressions;

namespace Core.Framework.Extension.Extensions {
    public static class MatchExtensions {
        public static int GetInt(this Match match, string groupName) {
            return int.Parse(match.Groups[groupName].Value);
        }
    }
}
