/*
 * Converts a domain chart line description into the drawing layer's LineParameters. The width in
 * device-independent units becomes pixels, the color becomes an Android color, and the dash value
 * is scaled by a fixed factor.
 */
using Core.Framework.Extension.Extensions;
using System;
using System.Globalization;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.ViewModels.Extensions;
using MvvmCross.Platform.Converters;
using DomainLineParameters = Mobile.Domain.Chart.LineParameters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class LineParametersConverter : MvxValueConverter<DomainLineParameters, LineParameters>
    {
        public static readonly LineParametersConverter Instance = new LineParametersConverter();

        /// <summary>
        /// Multiplier for the domain dash value: a dash of 2 becomes 8.
        /// </summary>
        private const int DashSizeCorrection = 4;

        protected override LineParameters Convert(DomainLineParameters value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value);
        }

        /// <summary>
        /// Public so it can also be called directly, outside bindings.
        /// </summary>
        public LineParameters Convert(DomainLineParameters value)
        {
            var width = value.WidthInDiu.ToPixels().ToFloat();

            return new LineParameters(value.Color.ToAndroidColor(), width, value.Dash * DashSizeCorrection);
        }
    }
}
