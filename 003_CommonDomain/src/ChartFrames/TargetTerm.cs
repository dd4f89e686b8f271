/*
 * Two target terms for chart frames: intraday and short term.
 */
namespace Common.Domain.ChartFrames
{
    public enum TargetTerm
    {
        Intraday,
        ShortTerm
    }
}
