/*
 * Panel with no members of its own that hands itself to the chart-control visitor.
 */
using dorlaTor.API.Internals.ChartControls;

namespace dorlaTor.API;

public class Canvas : Panel
{
    internal override void Accept(IChartControlVisitor visitor)
    {
        visitor.Visit(this);
    }
}
