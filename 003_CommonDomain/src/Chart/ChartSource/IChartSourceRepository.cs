/*
 * CreateToken is annotated NotNull, so callers need not check its result; ReloadAsync takes only
 * the symbol name.
 */
using JetBrains.Annotations;
using Common.Domain.ChartFrames;

namespace Common.Domain.Chart.ChartSource
{
    public interface IChartSourceRepository
    {
        [NotNull]
        IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod);

        void ReloadAsync(string symbolName);
    }
}
