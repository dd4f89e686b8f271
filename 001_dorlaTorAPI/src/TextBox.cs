/*
 * Editable text control that keeps its settings in plain fields, except border thickness and caret
 * color, which are registered control properties. Most setters validate the value, return early if
 * it is unchanged, and call RaiseModified; CaretColor and BorderThickness raise Modified on every
 * assignment. Text has two paths in: the Text setter raises Modified but not TextChanged, while
 * the internal UpdateText raises TextChanged but not Modified. MinLines and MaxLines each check
 * the other's current value, so the order in which they are set matters.
 */
using System;
using dorlaTor.API.Internals;
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public class TextBox : Control
    {
        private bool _isReadOnly;
        private bool _acceptsReturn;
        private bool _acceptsTab;
        private string _text;
        private int _minLines;
        private int _maxLines;
        private int _maxLength;
        private Color _selectionColor;
        private Color _borderColor;
        private double _selectionOpacity;
        private bool _isReadOnlyCaretVisible;
        private CharacterCasing _characterCasing;
        private TextAlignment _textAlignment;
        private TextWrapping _textWrapping;
        private ScrollBarVisibility _horizontalScrollBarVisibility;
        private ScrollBarVisibility _verticalScrollBarVisibility;

        private readonly ControlDependencyProperty<Thickness> _borderThicknessProperty;
        private readonly ControlDependencyProperty<Color> _caretColorProperty;


        public TextBox()
        {
            // These overridden defaults use dark-theme values. TextBoxStyle, assigned at the end,
            // supplies padding, background and caret entries for each theme.
            OverridePropertyDefaultValue(ControlProperty.Padding, new Thickness(3));
            OverridePropertyDefaultValue(ControlProperty.BackgroundColor, ControlColors.DarkBackgroundPrimary);

            _borderThicknessProperty = RegisterProperty(ControlProperty.BorderThickness, new Thickness(0));
            _caretColorProperty = RegisterProperty(ControlProperty.CaretColor, ControlColors.DarkTextPrimary2);

            // MinLines 1 and MaxLines int.MaxValue are the widest valid pair, so from the defaults
            // either one can be set first.
            _minLines = 1;
            _maxLines = int.MaxValue;
            // Zero is both the starting MaxLength and the lowest value its setter allows.
            _maxLength = 0;
            _selectionOpacity = 0.4;
            _characterCasing = CharacterCasing.Normal;
            _textAlignment = TextAlignment.Left;
            _textWrapping = TextWrapping.NoWrap;
            _horizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            _verticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            _selectionColor = Color.FromHex("#FFA1A1A1");
            Style = DefaultStyles.TextBoxStyle;
        }

        /// <summary>
        /// IsReadOnly and IsReadOnlyCaretVisible are separate flags; nothing in this class ties one
        /// to the other.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                if (_isReadOnly == value)
                {
                    return;
                }

                _isReadOnly = value;
                RaiseModified();
            }
        }
        public bool AcceptsReturn
        {
            get { return _acceptsReturn; }
            set
            {
                if (_acceptsReturn == value)
                {
                    return;
                }

                _acceptsReturn = value;
                RaiseModified();
            }
        }
        public bool AcceptsTab
        {
            get { return _acceptsTab; }
            set
            {
                if (_acceptsTab == value)
                {
                    return;
                }

                _acceptsTab = value;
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
        public int MinLines
        {
            get { return _minLines; }
            set
            {
                // Checks run before the equality test. MinLines must be at least 1 and no more
                // than the current MaxLines: with MaxLines 10, setting MinLines to 12 throws. To
                // move to a 20-30 range, set MaxLines to 30 first, then MinLines to 20.
                if (value <= 0)
                    throw new ArgumentException($"{value} is not a valid value. MinLines must be greater than '{0}'");

                if (value > _maxLines)
                    throw new ArgumentException($"{value} is not a valid value. MinLines is greater than MaxLines.");

                if (_minLines == value)
                {
                    return;
                }

                _minLines = value;
                RaiseModified();
            }
        }
        public int MaxLines
        {
            get { return _maxLines; }
            set
            {
                if (value <= 0)
                    throw new ArgumentException($"{value} is not a valid value. MaxLines must be greater than '{0}'");

                // Mirror of the MinLines rule: with MinLines 5, MaxLines 4 throws and MaxLines 5
                // is accepted.
                if (_minLines > value)
                    throw new ArgumentException($"{value} is not a valid value. MinLines is greater than MaxLines.");

                if (_maxLines == value)
                {
                    return;
                }

                _maxLines = value;
                RaiseModified();
            }
        }
        public int MaxLength
        {
            get { return _maxLength; }
            set
            {
                // Zero is accepted; only a negative length throws.
                if (value < 0)
                    throw new ArgumentException($"{value} is not a valid value. MaxLength must be greater or equal to '{0}'");

                if (_maxLength == value)
                {
                    return;
                }

                _maxLength = value;
                RaiseModified();
            }
        }

        public Color CaretColor
        {
            get { return _caretColorProperty.Value; }
            set
            {
                // There is no equality check, so every assignment raises Modified.
                _caretColorProperty.Value = value;
                RaiseModified();
            }
        }
        public Color SelectionColor
        {
            get { return _selectionColor; }
            set
            {
                if (_selectionColor == value)
                {
                    return;
                }

                _selectionColor = value;
                RaiseModified();
            }
        }
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                if (_borderColor == value)
                {
                    return;
                }

                _borderColor = value;
                RaiseModified();
            }
        }
        public double SelectionOpacity
        {
            get { return _selectionOpacity; }
            set
            {
                // The value is clamped to 0..1 before the equality check: 1.5 becomes 1 and -0.2
                // becomes 0, and a clamped value equal to the current one raises nothing. NaN
                // fails both comparisons and is stored as given.
                if (value < 0)
                {
                    value = 0;
                }

                if (value > 1)
                {
                    value = 1;
                }

                if (_selectionOpacity == value)
                {
                    return;
                }

                _selectionOpacity = value;
                RaiseModified();
            }
        }
        public Thickness BorderThickness
        {
            get { return _borderThicknessProperty.Value; }
            set
            {
                // The value is rewrapped as new Thickness(value, false) before it is stored, and
                // Modified is raised without comparing against the old value.
                _borderThicknessProperty.Value = new Thickness(value, false);
                RaiseModified();
            }
        }
        public bool IsReadOnlyCaretVisible
        {
            get { return _isReadOnlyCaretVisible; }
            set
            {
                if (_isReadOnlyCaretVisible == value)
                {
                    return;
                }

                _isReadOnlyCaretVisible = value;
                RaiseModified();
            }
        }
        public CharacterCasing CharacterCasing
        {
            get { return _characterCasing; }
            set
            {
                if (_characterCasing == value)
                {
                    return;
                }

                _characterCasing = value;
                RaiseModified();
            }
        }
        public TextAlignment TextAlignment
        {
            get { return _textAlignment; }
            set
            {
                if (_textAlignment == value)
                {
                    return;
                }

                _textAlignment = value;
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
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return _horizontalScrollBarVisibility; }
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
            get { return _verticalScrollBarVisibility; }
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


        /// <summary>
        /// Raised only from UpdateText, never from the Text setter.
        /// </summary>
        public event Action<TextChangedEventArgs> TextChanged;


        /// <summary>
        /// Writes the field directly, skipping the Text setter's equality check and RaiseModified.
        /// TextChanged fires even when the text is unchanged, with args built from this text box.
        /// </summary>
        internal void UpdateText(string updatedText)
        {
            _text = updatedText;
            TextChanged?.Invoke(new TextChangedEventArgs(this));
        }

        internal override void Accept(IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
