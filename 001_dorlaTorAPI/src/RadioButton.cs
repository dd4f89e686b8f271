/*
 * A radio button with text or child content, a group name and a plain bool IsChecked, plus Click,
 * Checked and Unchecked events that internal Raise methods fire. The constructor replaces the
 * inherited background, content alignment and padding defaults before it assigns a default style.
 */
using System;
using dorlaTor.API.Internals;
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public class RadioButton : Control
    {
        ControlBase _content;
        string _groupName;
        /// <summary>
        /// Defaults to false; unlike CheckBox, there is no indeterminate state.
        /// </summary>
        bool _isChecked;
        string _text;

        public RadioButton()
        {
            // Control has already registered these keys, so only their defaults are replaced. The
            // values are the same as CheckBox uses; only the style differs.
            OverridePropertyDefaultValue(ControlProperty.BackgroundColor, ControlColors.DarkBackgroundPrimary);
            OverridePropertyDefaultValue(ControlProperty.VerticalContentAlignment, VerticalAlignment.Center);
            OverridePropertyDefaultValue(ControlProperty.HorizontalContentAlignment, HorizontalAlignment.Left);
            OverridePropertyDefaultValue(ControlProperty.Padding, new Thickness(3, 0, 0, 0));

            Style = DefaultStyles.RadioButtonStyle;
        }

        public bool IsChecked
        {
            get => _isChecked;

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
            get => _text;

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
            get => _content;

            set => TrySetChildControl(ref _content, value);
        }

        public string GroupName
        {
            get => _groupName;

            set
            {
                // Only stores the name and raises a modification. Nothing in this class unchecks
                // other buttons that share the group.
                if (_groupName == value)
                {
                    return;
                }

                _groupName = value;
                RaiseModified();
            }
        }

        public event Action<RadioButtonEventArgs> Click;
        public event Action<RadioButtonEventArgs> Checked;
        public event Action<RadioButtonEventArgs> Unchecked;

        internal override void Accept(IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }

        internal void RaiseClick()
        {
            Click?.Invoke(new RadioButtonEventArgs(this));
        }

        internal void RaiseChecked()
        {
            // Sets the field directly and bypasses the IsChecked setter, so no modification is
            // raised. Handlers already see the new state when they run.
            _isChecked = true;
            Checked?.Invoke(new RadioButtonEventArgs(this));
        }

        internal void RaiseUnchecked()
        {
            _isChecked = false;
            Unchecked?.Invoke(new RadioButtonEventArgs(this));
        }
    }
}
