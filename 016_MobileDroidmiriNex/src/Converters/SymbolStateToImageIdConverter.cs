/*
 * Turns a symbol state into the drawable resource id of its small status icon in two steps.
 * ToSymbolStatusIcon first reduces the state to a SymbolStatusIcon, then the switch maps icon
 * kinds to drawables, with several kinds sharing one. The static Convert serves code outside
 * bindings, and the binding override forwards to it. SymbolStatusIconToLargeImageIdConverter keeps
 * the same grouping for the large icons.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex;
using Common.Domain.Symbols;

namespace Mobile.Droid.miriNex.Converters
{
    public class SymbolStateToImageIdConverter : MvxValueConverter<SymbolState, int>
    {
        public static readonly SymbolStateToImageIdConverter Instance = new SymbolStateToImageIdConverter();

        protected override int Convert(
            SymbolState value,
            [NotNull] Type targetType,
            object parameter,
            [NotNull] CultureInfo culture) => Convert(value);

        public static int Convert(SymbolState value)
        {
            // Every choice after this line depends only on the icon kind, so two states that
            // reduce to the same kind always get the same image.
            SymbolStatusIcon symbolStatusIcon = value.ToSymbolStatusIcon();
            switch (symbolStatusIcon)
            {
                // Invisible and Unknown both show an empty placeholder rather than no image.
                case SymbolStatusIcon.Invisible:
                case SymbolStatusIcon.Unknown:
                    return Resource.Drawable.ic_empty_placeholder;
                case SymbolStatusIcon.Available:
                case SymbolStatusIcon.Open:
                    return Resource.Drawable.ic_available;
                // PendingOrdersAvailable shares the unavailable icon with Closed and Unavailable.
                case SymbolStatusIcon.Unavailable:
                case SymbolStatusIcon.Closed:
                case SymbolStatusIcon.PendingOrdersAvailable:
                    return Resource.Drawable.ic_unavailable;
                case SymbolStatusIcon.OpeningSoon:
                    return Resource.Drawable.ic_opening_soon;
                // A market break shows the same icon as a weekend.
                case SymbolStatusIcon.Weekend:
                case SymbolStatusIcon.MarketBreak:
                    return Resource.Drawable.ic_weekend;
                case SymbolStatusIcon.Auction:
                    return Resource.Drawable.ic_auction;
                case SymbolStatusIcon.ClosingOnly:
                case SymbolStatusIcon.LongOnly:
                    return Resource.Drawable.ic_closing_only;
                // An icon kind not listed throws, naming symbolStatusIcon rather than the incoming
                // state.
                default:
                    throw new ArgumentOutOfRangeException(nameof(symbolStatusIcon));
            }
        }
    }
}
