/*
 * A check box whose IsChecked is a nullable bool, so it can be checked, unchecked or
 * indeterminate. It can also carry optional text and child content. The public setters change
 * state and call RaiseModified. The internal Raise methods instead set the checked state directly
 * and then fire the matching event.
 */
using System;
using dorlaTor.API.Internals;
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public class CheckBox : Control
    {
        ControlBase _content;
        bool? _isChecked;
        bool _isThreeState;
        string _text;

        public CheckBox()
        {
            // Starts as false rather than null, so a new box is unchecked, not indeterminate.
            _isChecked = false;
            
            OverridePropertyDefaultValue(ControlProperty.BackgroundColor, ControlColors.DarkBackgroundPrimary);
            OverridePropertyDefaultValue(ControlProperty.VerticalContentAlignment, VerticalAlignment.Center);
            OverridePropertyDefaultValue(ControlProperty.HorizontalContentAlignment, HorizontalAlignment.Left);
            OverridePropertyDefaultValue(ControlProperty.Padding, new Thickness(3, 0, 0, 0));

            Style = DefaultStyles.CheckBoxStyle;
        }
        
        public bool IsThreeState
        {
            get => _isThreeState;

            set
            {
                if (_isThreeState == value)
                {
                    return;
                }

                _isThreeState = value;
                RaiseModified();
            }
        }

        public bool? IsChecked
        {
            get => _isChecked;

            set
            {
                // In a nullable comparison null equals only null, so switching between null and
                // false counts as a change.
                if (_isChecked == value)
                {
                    return;
                }

                // The setter accepts null whether or not IsThreeState is set.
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

        public event Action<CheckBoxEventArgs> Click;
        public event Action<CheckBoxEventArgs> Checked;
        public event Action<CheckBoxEventArgs> Unchecked;
        public event Action<CheckBoxEventArgs> Indeterminate;

        internal void RaiseClick()
        {
            Click?.Invoke(new CheckBoxEventArgs(this));
        }

        internal void RaiseIndeterminate()
        {
            // Writes the field directly, so unlike the IsChecked setter this does not call
            // RaiseModified. The state is updated before the handlers run, so a handler that reads
            // IsChecked sees null; RaiseChecked and RaiseUnchecked follow the same order.
            _isChecked = null;
            Indeterminate?.Invoke(new CheckBoxEventArgs(this));
        }

        internal void RaiseChecked()
        {
            _isChecked = true;
            Checked?.Invoke(new CheckBoxEventArgs(this));
        }

        internal void RaiseUnchecked()
        {
            _isChecked = false;
            Unchecked?.Invoke(new CheckBoxEventArgs(this));
        }

        internal override void Accept(IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
