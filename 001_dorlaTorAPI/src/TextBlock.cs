/*
 * Text display control that keeps its text and line settings in plain fields and its text
 * alignment in a registered control property. Each setter returns early on an unchanged value,
 * except TextAlignment, which raises Modified on every assignment. The constructor sets the
 * content alignment defaults to top and left, then applies DefaultStyles.TextBlockStyle.
 */
using System;
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;


namespace dorlaTor.API;

public class TextBlock : Control
{
    private string _text;
    private double _lineHeight;
    private LineStackingStrategy _lineStackingStrategy;
    private TextWrapping _textWrapping;
    private TextTrimming _textTrimming;

    private readonly ControlDependencyProperty<TextAlignment> _textAlignmentProperty;


    public TextBlock()
    {
        OverridePropertyDefaultValue(ControlProperty.VerticalContentAlignment, VerticalAlignment.Top);
        OverridePropertyDefaultValue(ControlProperty.HorizontalContentAlignment, HorizontalAlignment.Left);

        _textAlignmentProperty = RegisterProperty(ControlProperty.TextAlignment, TextAlignment.Left);

        // Starts as NaN, a value the setter rejects, so once LineHeight is assigned it can never
        // go back to NaN.
        _lineHeight = double.NaN;
        _lineStackingStrategy = LineStackingStrategy.MaxHeight;
        _textWrapping = TextWrapping.NoWrap;
        _textTrimming = TextTrimming.None;
        Style = DefaultStyles.TextBlockStyle;
    }


    public string Text
    {
        get { return _text; }
        set
        {
            // Strings compare by value, so equal text from another instance raises nothing; null
            // is accepted.
            if (_text == value)
            {
                return;
            }

            _text = value;
            RaiseModified();
        }
    }

    public TextAlignment TextAlignment
    {
        get { return _textAlignmentProperty.Value; }
        set
        {
            _textAlignmentProperty.Value = value;
            RaiseModified();
        }
    }

    public double LineHeight
    {
        get { return _lineHeight; }
        set
        {
            // The range is inclusive: 0.0034 and 16000 pass, while 0 or 16000.5 throw. Validation
            // runs before the equality check, so assigning the same invalid value twice still
            // throws.
            if (double.IsNaN(value) || value is > 16000 or < 0.0034)
                throw new ArgumentException($"{value} is not a valid value. LineHeight must be between '0.0034' and '16000'");

            if (_lineHeight == value)
            {
                return;
            }

            _lineHeight = value;
            RaiseModified();
        }
    }

    public LineStackingStrategy LineStackingStrategy
    {
        get { return _lineStackingStrategy; }
        set
        {
            if (_lineStackingStrategy == value)
            {
                return;
            }

            _lineStackingStrategy = value;
            RaiseModified();
        }
    }

    public TextWrapping TextWrapping
    {
        get { return _textWrapping; }
        set
        {
            if (_textWrapping == value)
            {
                return;
            }

            _textWrapping = value;
            RaiseModified();
        }
    }

    public TextTrimming TextTrimming
    {
        get { return _textTrimming; }
        set
        {
            if (_textTrimming == value)
            {
                return;
            }

            _textTrimming = value;
            RaiseModified();
        }
    }


    internal override void Accept(IChartControlVisitor visitor)
    {
        visitor.Visit(this);
    }
}
