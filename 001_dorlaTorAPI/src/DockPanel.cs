/*
 * Panel with a LastChildFill flag that is true by default. Its setter raises Modified only on a
 * real change, and Accept passes the panel to the visitor.
 */
using dorlaTor.API.Internals.ChartControls;

namespace dorlaTor.API;

public class DockPanel : Panel
{
    private bool _lastChildFill;

    public DockPanel()
    {
        _lastChildFill = true;
    }

    public bool LastChildFill
    {
        get { return _lastChildFill; }
        set
        {
            if (_lastChildFill == value)
            {
                return;
            }

            _lastChildFill = value;
            RaiseModified();
        }
    }


    internal override void Accept(IChartControlVisitor visitor)
    {
        visitor.Visit(this);
    }
}
