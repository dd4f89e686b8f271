/*
 * Abstract base for controls that show text. On top of the size and layout properties from
 * ControlBase, it registers foreground and background colors, padding, content alignment and four
 * font properties. Each has a default that a derived constructor can replace through
 * OverridePropertyDefaultValue. Setters store the value and call RaiseModified; only FontFamily
 * and FontSize check their input, and they throw ArgumentException on bad values.
 */
using System;
using dorlaTor.API.Internals;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public abstract class Control : ControlBase
    {
        readonly ControlDependencyProperty<Color> _backgroundColorProperty;
        readonly ControlDependencyProperty<string> _fontFamilyProperty;
        readonly ControlDependencyProperty<double> _fontSizeProperty;
        readonly ControlDependencyProperty<FontStyle> _fontStyleProperty;
        readonly ControlDependencyProperty<FontWeight> _fontWeightProperty;
        readonly ControlDependencyProperty<Color> _foregroundColorProperty;
        readonly ControlDependencyProperty<HorizontalAlignment> _horizontalContentAlignmentProperty;
        readonly ControlDependencyProperty<Thickness> _paddingProperty;
        readonly ControlDependencyProperty<VerticalAlignment> _verticalContentAlignmentProperty;

        /// <summary>
        /// Runs after the ControlBase constructor has created the property dictionary. Each key can
        /// be registered only once per instance, so derived classes change these defaults by
        /// overriding them, not by registering again.
        /// </summary>
        protected Control()
        {
            _foregroundColorProperty = RegisterProperty(ControlProperty.ForegroundColor, ControlColors.DarkTextPrimary2);
            _backgroundColorProperty = RegisterProperty(ControlProperty.BackgroundColor, Color.Transparent);
            _paddingProperty = RegisterProperty(ControlProperty.Padding, new Thickness(0));
            _horizontalContentAlignmentProperty = RegisterProperty(ControlProperty.HorizontalContentAlignment, HorizontalAlignment.Center);
            _verticalContentAlignmentProperty = RegisterProperty(ControlProperty.VerticalContentAlignment, VerticalAlignment.Center);
            _fontWeightProperty = RegisterProperty(ControlProperty.FontWeight, FontWeight.Normal);
            _fontStyleProperty = RegisterProperty(ControlProperty.FontStyle, FontStyle.Normal);
            _fontFamilyProperty = RegisterProperty(ControlProperty.FontFamily, "Arial");
            // The literal 11.0 makes the inferred type double, which matches the field. An int
            // literal would infer int and would not compile against this field.
            _fontSizeProperty = RegisterProperty(ControlProperty.FontSize, 11.0);
        }

        public Color ForegroundColor
        {
            get => _foregroundColorProperty.Value;

            set
            {
                _foregroundColorProperty.Value = value;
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

        public Thickness Padding
        {
            get => _paddingProperty.Value;

            set
            {
                // Stores a new Thickness built from the value. Like the other setters here apart
                // from the font checks, it raises a modification even when the value is unchanged.
                _paddingProperty.Value = new Thickness(value);
                RaiseModified();
            }
        }

        public VerticalAlignment VerticalContentAlignment
        {
            get => _verticalContentAlignmentProperty.Value;

            set
            {
                _verticalContentAlignmentProperty.Value = value;
                RaiseModified();
            }
        }

        public HorizontalAlignment HorizontalContentAlignment
        {
            get => _horizontalContentAlignmentProperty.Value;

            set
            {
                _horizontalContentAlignmentProperty.Value = value;
                RaiseModified();
            }
        }

        public FontWeight FontWeight
        {
            get => _fontWeightProperty.Value;

            set
            {
                _fontWeightProperty.Value = value;
                RaiseModified();
            }
        }

        public FontStyle FontStyle
        {
            get => _fontStyleProperty.Value;

            set
            {
                _fontStyleProperty.Value = value;
                RaiseModified();
            }
        }

        public string FontFamily
        {
            get => _fontFamilyProperty.Value;

            set
            {
                // Null is rejected with ArgumentException, not ArgumentNullException.
                if (value is null)
                {
                    throw new ArgumentException("FontFamily can't be null");
                }

                // A name such as "Fonts/Arial" or "C:Arial" is rejected. The message lists the
                // three characters separated by spaces.
                var invalidChars = new[] { '/', '\\', ':' };

                if (value.IndexOfAny(invalidChars) != -1)
                {
                    throw new ArgumentException($"{value} is not a valid value. FontFamily can't contain any of the following characters: {string.Join(" ", invalidChars)}");
                }

                _fontFamilyProperty.Value = value;
                RaiseModified();
            }
        }

        public double FontSize
        {
            get => _fontSizeProperty.Value;

            set
            {
                // The IsNaN test is needed because every comparison with NaN is false, so NaN
                // would otherwise pass the range check. For example, 0.5, 400.5 and
                // PositiveInfinity throw, while 1, 400 and anything between them are accepted.
                if (value < 1.0 || value > 400.0 || double.IsNaN(value))
                {
                    throw new ArgumentException($"{value} is not a valid value. FontSize must be between '1' and '400'");
                }

                _fontSizeProperty.Value = value;
                RaiseModified();
            }
        }
    }
}
