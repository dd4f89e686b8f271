/*
 * A clickable control whose content is either a text string or a child control. It adds corner
 * radius, border thickness and border color to the text and color properties it inherits from
 * Control. Internal code fires the Click event through RaiseClick. The constructor replaces
 * several inherited defaults and assigns a default style, and every setter reports changes through
 * RaiseModified.
 */
using System;
using dorlaTor.API.Internals;
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public class Button : Control
    {
        ControlBase _content;
        string _text;
        readonly ControlDependencyProperty<CornerRadius> _cornerRadiusProperty;
        readonly ControlDependencyProperty<Thickness> _borderThicknessProperty;
        readonly ControlDependencyProperty<Color> _borderColorProperty;

        public Button()
        {
            // The base Control constructor has already registered these keys, so only their
            // defaults can be replaced here. Registering them again would throw, because the
            // property dictionary rejects duplicate keys.
            OverridePropertyDefaultValue(ControlProperty.BackgroundColor, ControlColors.DarkButtonNeutralSecondary);
            OverridePropertyDefaultValue(ControlProperty.VerticalContentAlignment, VerticalAlignment.Center);
            OverridePropertyDefaultValue(ControlProperty.HorizontalContentAlignment, HorizontalAlignment.Center);
            OverridePropertyDefaultValue(ControlProperty.Padding, new Thickness(10, 3, 10, 3));

            // Control does not register these three, so they are added here. CornerRadius starts
            // at 3 and BorderColor at transparent.
            _cornerRadiusProperty = RegisterProperty<CornerRadius>(ControlProperty.CornerRadius, new CornerRadius(3));
            _borderThicknessProperty = RegisterProperty<Thickness>(ControlProperty.BorderThickness, new Thickness(0));
            _borderColorProperty = RegisterProperty<Color>(ControlProperty.BorderColor, Color.Transparent);

            // Assigning the style during construction reports nothing, because no notify provider
            // is attached yet.
            Style = DefaultStyles.ButtonStyle;
        }

        public string Text
        {
            get => _text;

            set
            {
                // String equality compares contents, so assigning an equal string raises no
                // modification.
                if (_text == value)
                {
                    return;
                }

                _text = value;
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

        public Thickness BorderThickness
        {
            get => _borderThicknessProperty.Value;

            set
            {
                _borderThicknessProperty.Value = new Thickness(value);
                RaiseModified();
            }
        }

        public ControlBase Content
        {
            get => _content;

            set => TrySetChildControl(ref _content, value);
        }

        public event Action<ButtonClickEventArgs> Click;

        internal void RaiseClick()
        {
            // With no subscribers this does nothing. Each call passes a new argument object that
            // wraps this button.
            Click?.Invoke(new ButtonClickEventArgs(this));
        }

        internal override void Accept(IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
