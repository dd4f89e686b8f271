/*
 * Maps a SymbolStatusIcon directly to the drawable resource id of its large status image. It
 * groups the kinds exactly as SymbolStateToImageIdConverter does for small icons. A static Convert
 * serves code, and the binding override forwards to it.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex;
using Common.Domain.Symbols;

namespace Mobile.Droid.miriNex.Converters
{
    public class SymbolStatusIconToLargeImageIdConverter : MvxValueConverter<SymbolStatusIcon, int>
    {
        public static readonly SymbolStatusIconToLargeImageIdConverter Instance = new SymbolStatusIconToLargeImageIdConverter();

        protected override int Convert(
            SymbolStatusIcon value,
            [NotNull] Type targetType,
            object parameter,
            [NotNull] CultureInfo culture) => Convert(value);

        public static int Convert(SymbolStatusIcon value)
        {
            switch (value)
            {
                // Invisible and Unknown reuse the small ic_empty_placeholder; no large image is
                // used for them.
                case SymbolStatusIcon.Invisible:
                case SymbolStatusIcon.Unknown:
                    return Resource.Drawable.ic_empty_placeholder;
                // Available and Open share the large available image.
                case SymbolStatusIcon.Available:
                case SymbolStatusIcon.Open:
                    return Resource.Drawable.ic_available_large;
                // Unavailable, Closed and PendingOrdersAvailable share one large image, so they
                // look alike.
                case SymbolStatusIcon.Unavailable:
                case SymbolStatusIcon.Closed:
                case SymbolStatusIcon.PendingOrdersAvailable:
                    return Resource.Drawable.ic_unavailable_large;
                case SymbolStatusIcon.OpeningSoon:
                    return Resource.Drawable.ic_opening_soon_large;
                case SymbolStatusIcon.Weekend:
                case SymbolStatusIcon.MarketBreak:
                    return Resource.Drawable.ic_weekend_large;
                case SymbolStatusIcon.Auction:
                    return Resource.Drawable.ic_auction_large;
                // ClosingOnly and LongOnly both show the large closing-only image.
                case SymbolStatusIcon.ClosingOnly:
                case SymbolStatusIcon.LongOnly:
                    return Resource.Drawable.ic_closing_only_large;
                // Any other value throws ArgumentOutOfRangeException, so a new icon kind needs a
                // case here as well as in the small-icon converter.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value));
            }
        }
    }
}
