/*
 * Panel holding an Orientation that is vertical by default. The setter raises Modified only on a
 * real change, and Accept passes the panel to the visitor.
 */
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API;

public class StackPanel : Panel
{
    private Orientation _orientation;

    public StackPanel()
    {
        _orientation = Orientation.Vertical;
    }


    public Orientation Orientation
    {
        get { return _orientation; }
        set
        {
            if (_orientation == value)
            {
                return;
            }

            _orientation = value;
            RaiseModified();
        }
    }


    internal override void Accept(IChartControlVisitor visitor)
    {
        visitor.Visit(this);
    }
}
