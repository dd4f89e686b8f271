/*
 * Panel holding an Orientation that is horizontal by default, plus item width and height that
 * start as NaN. Each setter raises Modified only when the new value differs from the stored one.
 * The item sizes get no range check, unlike TextBlock.LineHeight.
 */
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API;

public class WrapPanel : Panel
{
    private double _itemHeight;
    private double _itemWidth;
    private Orientation _orientation;


    public WrapPanel()
    {
        _orientation = Orientation.Horizontal;

        _itemHeight = double.NaN;
        _itemWidth = double.NaN;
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

    public double ItemWidth
    {
        get { return _itemWidth; }
        set
        {
            // NaN never equals itself, so assigning NaN while the width is already NaN still
            // raises Modified; any other repeated value returns early.
            if (_itemWidth == value)
            {
                return;
            }

            _itemWidth = value;
            RaiseModified();
        }
    }

    public double ItemHeight
    {
        get { return _itemHeight; }
        set
        {
            // Same comparison rule as ItemWidth: assigning NaN again still raises Modified.
            if (_itemHeight == value)
            {
                return;
            }

            _itemHeight = value;
            RaiseModified();
        }
    }


    internal override void Accept(IChartControlVisitor visitor)
    {
        visitor.Visit(this);
    }
}
