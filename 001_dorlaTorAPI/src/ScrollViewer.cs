/*
 * A control that wraps one child in a scrollable area. It replaces the inherited background and
 * content alignment defaults, keeps the padding default from Control, and starts with the
 * horizontal scroll bar disabled and the vertical one visible. Each setter raises a modification
 * only on a real change, and Content goes through the shared child-tracking logic.
 */
using dorlaTor.API.Internals;
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public class ScrollViewer : Control
    {
        ControlBase _content;
        ScrollBarVisibility _horizontalScrollBarVisibility;
        ScrollBarVisibility _verticalScrollBarVisibility;

        public ScrollViewer()
        {
            // Padding stays at Control's default of new Thickness(0). Only the background and the
            // two content alignments are overridden, which places content at the top left.
            OverridePropertyDefaultValue(ControlProperty.BackgroundColor, ControlColors.DarkBackgroundSecondary);
            OverridePropertyDefaultValue(ControlProperty.VerticalContentAlignment, VerticalAlignment.Top);
            OverridePropertyDefaultValue(ControlProperty.HorizontalContentAlignment, HorizontalAlignment.Left);


            _horizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            _verticalScrollBarVisibility = ScrollBarVisibility.Visible;

            Style = DefaultStyles.ScrollViewerStyle;
        }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get => _horizontalScrollBarVisibility;

            set
            {
                if (_horizontalScrollBarVisibility == value)
                {
                    return;
                }

                _horizontalScrollBarVisibility = value;
                RaiseModified();
            }
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get => _verticalScrollBarVisibility;

            set
            {
                if (_verticalScrollBarVisibility == value)
                {
                    return;
                }

                _verticalScrollBarVisibility = value;
                RaiseModified();
            }
        }

        public ControlBase Content
        {
            get => _content;

            // Assigning a control that already belongs to another parent throws from the ParentId
            // check.
            set => TrySetChildControl(ref _content, value);
        }

        internal override void Accept(IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
