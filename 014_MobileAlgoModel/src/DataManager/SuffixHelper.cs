/*
 * Works out the next numeric suffix for a name from the names that already exist.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Mobile.AlgoModel.DataManager
{
    public static class SuffixHelper {
        public static string GetNextSuffix(string[] names, string realName) {
            var numbers = names.SelectArray(str => {
                int.TryParse(str.Replace(realName,""), out var number);
                return number;
            });
    
            // For names MA, MA1 and MA3 with realName MA, the parsed numbers are 0, 1 and 3, so
            // the result is 4. A remainder that doesn't parse counts as 0, and an empty array
            // gives an empty string.
            return numbers.Any() ? (numbers.Max() + 1).ToString() : String.Empty;
        }
    }
}
