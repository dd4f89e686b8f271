/*
 * Collects validated property values as an ordered list of entries, each tagged with a control
 * state, and answers lookups from that list before falling back to an optional parent style. Set
 * runs each value through the validator registered for its property and stores the validator's
 * result; an unknown property or a rejected value is ignored without error. Get scans for the
 * latest matching entry, so a later Set overrides an earlier one, and defers to the parent chain
 * when nothing matches. After FreezeStyle has run on this style or on a style that has it as an
 * ancestor, Set throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorlaTor.API.Internals.ChartControls;
using dorlaTor.API.Internals.ChartControls.ControlPropertyValueValidators;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    /// <summary>
    ///     Style that can be applied to chart control
    /// </summary>
    public class Style
    {
        /// <summary>
        /// Each property that Set can store is keyed here to the validator that decides whether and
        /// in what form its value is stored; a property missing from this table can never be
        /// stored. FontFamily accepts only non-empty strings containing none of '/', '\\' or ':'.
        /// Being an instance field, every Style builds its own table.
        /// </summary>
        private readonly IDictionary<ControlProperty, IControlPropertyValueValidator> _propertyValidateValueFuncs =
            new Dictionary<ControlProperty, IControlPropertyValueValidator>
            {
                { ControlProperty.BackgroundColor, new ColorControlPropertyValueValidator() },
                { ControlProperty.ForegroundColor, new ColorControlPropertyValueValidator() },
                { ControlProperty.Opacity, new DoubleControlPropertyValueValidator(0, 1) },
                { ControlProperty.MinWidth, new DoubleControlPropertyValueValidator(0, double.NaN) },
                { ControlProperty.MaxWidth, new DoubleControlPropertyValueValidator(0, double.NaN) },
                { ControlProperty.MinHeight, new DoubleControlPropertyValueValidator(0, double.NaN) },
                { ControlProperty.MaxHeight, new DoubleControlPropertyValueValidator(0, double.NaN) },
                { ControlProperty.Width, new DoubleControlPropertyValueValidator(0, double.NaN) },
                { ControlProperty.Height, new DoubleControlPropertyValueValidator(0, double.NaN) },
                { ControlProperty.Padding, new ThicknessControlPropertyValueValidator(false) },
                { ControlProperty.BorderThickness, new ThicknessControlPropertyValueValidator(false) },
                { ControlProperty.CornerRadius, new CornerRadiusControlPropertyValueValidator() },
                { ControlProperty.HorizontalContentAlignment, ControlPropertyValueValidator.Create<HorizontalAlignment>() },
                { ControlProperty.VerticalContentAlignment, ControlPropertyValueValidator.Create<VerticalAlignment>() },
                { ControlProperty.TextAlignment, ControlPropertyValueValidator.Create<TextAlignment>() },
                { ControlProperty.Margin, new ThicknessControlPropertyValueValidator(true) },
                { ControlProperty.FontWeight, ControlPropertyValueValidator.Create<FontWeight>() },
                { ControlProperty.FontStyle, ControlPropertyValueValidator.Create<FontStyle>() },
                { ControlProperty.FontFamily, ControlPropertyValueValidator.Create<string>(v => !string.IsNullOrEmpty(v) && v.IndexOfAny(new[] { '/', '\\', ':' }) == -1) },
                { ControlProperty.FontSize, new DoubleControlPropertyValueValidator(0, 100000) },
                { ControlProperty.BorderColor, new ColorControlPropertyValueValidator() },
                { ControlProperty.CaretColor, new ColorControlPropertyValueValidator() }
            };

        /// <summary>
        /// Set only by FreezeStyle and never cleared, so freezing is one-way.
        /// </summary>
        private bool _isFrozen;

        /// <summary>
        ///     Creates style
        /// </summary>
        public Style() : this(null)
        {
        }

        /// <summary>
        /// The parent may be null, as the parameterless constructor passes; it is consulted only
        /// when this style has no matching entry.
        /// </summary>
        public Style(Style parentStyle)
        {
            ParentStyle = parentStyle;
            StyleInfos = new List<StyleInfo>();
        }

        internal Style ParentStyle { get; }

        /// <summary>
        /// Entries keep insertion order and may repeat a property; lookups use the last match.
        /// </summary>
        internal IList<StyleInfo> StyleInfos { get; }

        /// <summary>
        /// Recurses up the parent chain first, so every ancestor becomes read-only along with this
        /// style.
        /// </summary>
        internal void FreezeStyle()
        {
            ParentStyle?.FreezeStyle();

            _isFrozen = true;
        }

        /// <summary>
        ///     Set value for control property
        /// </summary>
        /// <param name="property">Control property</param>
        /// <param name="value">Property value</param>
        /// <param name="state">State to which property will be applied</param>
        public void Set(ControlProperty property, object value, ControlState state)
        {
            if (_isFrozen)
            {
                throw new InvalidOperationException("Style can't be changed after it was applied to a control");
            }

            // The stored value is the validator's Result, which may differ from the raw value
            // passed in.
            var validationResult = Validate(property, value);

            // A failed validation adds nothing and throws nothing.
            if (validationResult.IsSuccess)
            {
                StyleInfos.Add(new StyleInfo(property, validationResult.Result, state));
            }
        }

        /// <summary>
        ///     Set value for control property
        /// </summary>
        /// <param name="property">Control property</param>
        /// <param name="value">Property value</param>
        public void Set(ControlProperty property, object value)
        {
            Set(property, value, ControlState.None);
        }

        /// <summary>
        ///     Get value of control property without state
        /// </summary>
        /// <param name="property">Property</param>
        /// <returns>value of control property without state</returns>
        public object Get(ControlProperty property)
        {
            // The state of each entry is ignored here: the most recent entry for the property wins
            // whatever state it was set for.
            var valueInfo = StyleInfos.LastOrDefault(info => info.Property == property);

            if (valueInfo == null)
            {
                // Yields null when no style in the chain has an entry for the property.
                return ParentStyle?.Get(property);
            }

            return valueInfo.Value;
        }

        /// <summary>
        ///     Get value of control property with specific state
        /// </summary>
        /// <param name="property">Property</param>
        /// <returns>value of control property with specific state</returns>
        public object Get(ControlProperty property, ControlState state)
        {
            // An entry set for states A and B matches a request for A, B and C, but not a request
            // for A alone; among matches the last added wins.
            var valueInfo = StyleInfos.LastOrDefault(info => info.Property == property && IsSuitableState(state, info));

            if (valueInfo == null)
            {
                return ParentStyle?.Get(property, state);
            }

            return valueInfo.Value;
        }

        private static bool IsSuitableState(ControlState state, StyleInfo info)
        {
            // Subset test on the flag bits, so an entry whose state has no bits set matches every
            // requested state.
            return (state & info.ControlState) == info.ControlState;
        }

        private ValidationResult Validate(ControlProperty property, object value)
        {
            // An unregistered property yields FaultResult, which makes Set skip it.
            if (!_propertyValidateValueFuncs.TryGetValue(property, out var validator))
            {
                return ValidationResult.FaultResult;
            }

            return validator.Validate(value);
        }
    }
}
