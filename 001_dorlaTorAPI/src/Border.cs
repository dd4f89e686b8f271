/*
 * A container with a single child. It keeps its padding, border thickness, corner radius and two
 * colors as dependency properties, and links its one child through the shared child-tracking
 * logic. Each property setter writes the stored value and then calls RaiseModified, which reaches
 * a listener only after the control has been attached.
 */
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public class Border : ControlBase
    {
        /// <summary>
        /// Change this only through the Child setter, so the old child is released and the new one
        /// records this border's UniqueId as its parent.
        /// </summary>
        ControlBase _child;

        readonly ControlDependencyProperty<Thickness> _paddingProperty;
        readonly ControlDependencyProperty<Thickness> _borderThicknessProperty;
        readonly ControlDependencyProperty<CornerRadius> _cornerRadiusProperty;
        readonly ControlDependencyProperty<Color> _borderColorProperty;
        readonly ControlDependencyProperty<Color> _backgroundColorProperty;

        public Border()
        {
            _paddingProperty = RegisterProperty<Thickness>(ControlProperty.Padding, new Thickness(0));
            _borderThicknessProperty = RegisterProperty<Thickness>(ControlProperty.BorderThickness, new Thickness(0));
            _cornerRadiusProperty = RegisterProperty<CornerRadius>(ControlProperty.CornerRadius, new CornerRadius(0));
            // BorderColor and BackgroundColor start as null, so their getters return null until a
            // value is assigned.
            _borderColorProperty = RegisterProperty<Color>(ControlProperty.BorderColor, null);
            _backgroundColorProperty = RegisterProperty<Color>(ControlProperty.BackgroundColor, null);
        }

        public ControlBase Child
        {
            get => _child;

            set => TrySetChildControl(ref _child, value);
        }

        public Thickness BorderThickness
        {
            get => _borderThicknessProperty.Value;

            set
            {
                // Stores a new Thickness built from the assigned value. Unlike Child, these
                // setters never compare with the old value, so every assignment raises a
                // modification.
                _borderThicknessProperty.Value = new Thickness(value);
                RaiseModified();
            }
        }

        public Thickness Padding
        {
            get => _paddingProperty.Value;

            set
            {
                _paddingProperty.Value = new Thickness(value);
                RaiseModified();
            }
        }

        public CornerRadius CornerRadius
        {
            get => _cornerRadiusProperty.Value;

            set
            {
                _cornerRadiusProperty.Value = value;
                RaiseModified();
            }
        }

        public Color BorderColor
        {
            get => _borderColorProperty.Value;

            set
            {
                _borderColorProperty.Value = value;
                RaiseModified();
            }
        }

        public Color BackgroundColor
        {
            get => _backgroundColorProperty.Value;

            set
            {
                _backgroundColorProperty.Value = value;
                RaiseModified();
            }
        }

        internal override void Accept(IChartControlVisitor visitor)
        {
            // The overload of Visit is chosen by the static type of this, so the visitor receives
            // a Border.
            visitor.Visit(this);
        }
    }
}
