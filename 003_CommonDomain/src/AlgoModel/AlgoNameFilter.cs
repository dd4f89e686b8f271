/*
 * Matches a search keyword against an algorithm name in two ways: as a substring of the whole
 * name, or as a substring of the name's word initials. The container shares one instance through
 * IAlgoNameFilter.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.AlgoModel
{
    [Export(InstanceKind.Single, typeof(IAlgoNameFilter))]
    public class AlgoNameFilter : IAlgoNameFilter
    {
        public bool Matches(string keyword, string algoName)
        {
            return MatchesContainFilter(keyword, algoName) || MatchesFirstLettersFilter(keyword, algoName);
        }

        private static bool MatchesFirstLettersFilter(string keyword, string algoName)
        {
            // RemoveEmptyEntries drops the blanks that repeated spaces would leave, so word[0]
            // never indexes an empty string. For example, "Moving Average Crossover" yields "MAC",
            // which the keyword "ma" matches.
            var algoNameFirstLetters = algoName.Split(new []{' '}, System.StringSplitOptions.RemoveEmptyEntries)
                .Select((word) => word[0]);
            
            return string.Join(string.Empty, algoNameFirstLetters)
                .CaseInsensitiveContains(keyword);    
        }

        private static bool MatchesContainFilter(string keyword, string algoName)
        {
            return algoName.CaseInsensitiveContains(keyword);
        }
    }
}
