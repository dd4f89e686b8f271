/*
 * Declares a lookup of a single target by its symbol alias and term.
 */
using Common.Domain.ChartFrames;
using Common.Domain.ReferenceCounter;

namespace Common.Domain.Targets
{
    public interface ITargetRepository
    {
        IRW<ITarget> GetSingleTarget(string symbolAlias, TargetTerm targetTerm);
    }
}
