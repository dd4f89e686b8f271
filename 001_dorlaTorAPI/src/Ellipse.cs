/*
 * Shape whose constructor defaults Stretch to Fill; otherwise it only passes itself to the
 * visitor.
 */
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API;

public class Ellipse : Shape
{
    public Ellipse()
    {
        Stretch = Stretch.Fill;
    }

    internal override void Accept(IChartControlVisitor visitor) 
    {
        visitor.Visit(this);
    }
}
