/*
 * Hides a view while keeping its layout space when the bound string is null or empty, as the
 * IsNullOrEmpty extension judges it, and shows it otherwise.
 */
using System;
using System.Globalization;
using Android.Views;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class NullOrEmptyStringToInvisibleOtherwiseVisibleConverter : MvxValueConverter<string, ViewStates>
    {
        public static readonly NullOrEmptyStringToInvisibleOtherwiseVisibleConverter Instance = new NullOrEmptyStringToInvisibleOtherwiseVisibleConverter();
        
        /// <summary>
        /// Invisible rather than Gone, so surrounding views do not shift when the text appears.
        /// </summary>
        protected override ViewStates Convert(
            string value,
            [NotNull] Type targetType,
            object parameter,
            CultureInfo culture) => value.IsNullOrEmpty() ? ViewStates.Invisible : ViewStates.Visible;
    }
}
