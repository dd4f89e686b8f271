/*
 * Predicate that takes the keyword first and the algo name second.
 */
namespace Common.Domain.AlgoModel
{
    public interface IAlgoNameFilter
    {
        bool Matches(string keyword, string algoName);
    }
}
