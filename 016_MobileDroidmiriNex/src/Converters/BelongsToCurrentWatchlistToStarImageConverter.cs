/*
 * Maps a bool to one of two drawable resource ids: ic_inwatchlist for true and ic_plus_white for
 * false. One shared instance serves bindings, and a public static overload gives code the same
 * result without a binding.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Converters
{
    public class BelongsToCurrentWatchlistToStarImageConverter : MvxValueConverter<bool, int>
    {
        public static readonly BelongsToCurrentWatchlistToStarImageConverter Instance = new BelongsToCurrentWatchlistToStarImageConverter();

        /// <summary>
        /// Private, so Instance is the only object; code outside bindings calls the static Convert
        /// instead.
        /// </summary>
        private BelongsToCurrentWatchlistToStarImageConverter() 
        { 
        }
        
        protected override int Convert(
            bool value,
            [NotNull] Type targetType,
            object parameter,
            [NotNull] CultureInfo culture) => Convert(value);

        public static int Convert(bool value) => value
                                                      ? Resource.Drawable.ic_inwatchlist
                                                      : Resource.Drawable.ic_plus_white;
    }
}
