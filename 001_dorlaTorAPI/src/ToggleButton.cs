/*
 * Two-state button. IsChecked and Text are plain fields, and Content goes through a child-control
 * helper. Corner radius, border thickness and border color are registered properties whose setters
 * raise Modified on every assignment. The public IsChecked setter raises Modified and fires no
 * event, while the internal RaiseChecked and RaiseUnchecked set the field and fire Checked or
 * Unchecked without Modified. RaiseClick only fires Click and leaves IsChecked as it is.
 */
using System;
using dorlaTor.API.Internals;
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public class ToggleButton : Control
    {
        private ControlBase _content;
        private bool _isChecked;
        private string _text;

        private readonly ControlDependencyProperty<CornerRadius> _cornerRadiusProperty;
        private readonly ControlDependencyProperty<Thickness> _borderThicknessProperty;
        private readonly ControlDependencyProperty<Color> _borderColorProperty;


        public ToggleButton()
        {
            // The overridden background default is the same dark-theme color the button style
            // uses. ToggleButtonStyle is assigned last and adds entries for each theme and for
            // hover, disabled and checked.
            OverridePropertyDefaultValue(ControlProperty.BackgroundColor, ControlColors.DarkButtonNeutralSecondary);
            OverridePropertyDefaultValue(ControlProperty.VerticalContentAlignment, VerticalAlignment.Center);
            OverridePropertyDefaultValue(ControlProperty.HorizontalContentAlignment, HorizontalAlignment.Center);
            OverridePropertyDefaultValue(ControlProperty.Padding, new Thickness(10, 3, 10, 3));

            // new CornerRadius(3) gives all four corners 3, matching the (CornerRadius)3 in the
            // button style.
            _cornerRadiusProperty = RegisterProperty(ControlProperty.CornerRadius, new CornerRadius(3));
            _borderThicknessProperty = RegisterProperty(ControlProperty.BorderThickness, new Thickness(0));
            _borderColorProperty = RegisterProperty(ControlProperty.BorderColor, Color.Transparent);
            Style = DefaultStyles.ToggleButtonStyle;
        }


        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                RaiseModified();
            }
        }
        public string Text
        {
            get { return _text; }
            set
            {
                if (_text == value)
                {
                    return;
                }

                _text = value;
                RaiseModified();
            }
        }
        public ControlBase Content
        {
            get { return _content; }
            // TrySetChildControl receives the backing field by reference, so the helper itself
            // decides whether to replace it.
            set { TrySetChildControl(ref _content, value); }
        }
        public CornerRadius CornerRadius
        {
            get { return _cornerRadiusProperty.Value; }
            set
            {
                _cornerRadiusProperty.Value = value;
                RaiseModified();
            }
        }
        public Color BorderColor
        {
            get { return _borderColorProperty.Value; }
            set
            {
                _borderColorProperty.Value = value;
                RaiseModified();
            }
        }
        public Thickness BorderThickness
        {
            get { return _borderThicknessProperty.Value; }
            set
            {
                // The value is rewrapped as new Thickness(value, false) before it is stored.
                _borderThicknessProperty.Value = new Thickness(value, false);
                RaiseModified();
            }
        }


        public event Action<ToggleButtonEventArgs> Click;
        public event Action<ToggleButtonEventArgs> Checked;
        public event Action<ToggleButtonEventArgs> Unchecked;


        internal void RaiseClick()
        {
            Click?.Invoke(new ToggleButtonEventArgs(this));
        }

        /// <summary>
        /// Sets the field without RaiseModified and fires Checked even if the button was already
        /// checked.
        /// </summary>
        internal void RaiseChecked()
        {
            _isChecked = true;
            Checked?.Invoke(new ToggleButtonEventArgs(this));
        }

        /// <summary>
        /// Clears the field without RaiseModified and fires Unchecked even if the button was
        /// already unchecked.
        /// </summary>
        internal void RaiseUnchecked()
        {
            _isChecked = false;
            Unchecked?.Invoke(new ToggleButtonEventArgs(this));
        }

        internal override void Accept(IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
