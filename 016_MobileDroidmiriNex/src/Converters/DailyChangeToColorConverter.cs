/*
 * Chooses a text color resource id for a price deviation. With no value it returns
 * semiTransparentColor. Otherwise it picks a buy or sell color and passes it, with the symbol's
 * state, to SymbolStateToTextColorConverter.Convert, whose result is returned.
 */
using System.Globalization;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Converters
{
    public class DailyChangeToColorConverter : MvxValueConverter<ISymbolPriceDeviation, int>
    {
        public static readonly DailyChangeToColorConverter Instance = new DailyChangeToColorConverter();

        protected override int Convert(
            ISymbolPriceDeviation value,
            System.Type targetType,
            object parameter,
            CultureInfo culture) => Convert(value);

        public static int Convert(ISymbolPriceDeviation value)
        {
            // A missing Value skips the state step entirely; value itself must not be null, or
            // reading Value throws.
            if (value.Value is null)
            {
                return Resource.Color.semiTransparentColor;
            }

            // Only strictly positive values get the buy color; zero, like -0.5, gets
            // defaultSellColor.
            int textColor = value.Value > 0
                       ? Resource.Color.defaultBuyColor
                       : Resource.Color.defaultSellColor;

            return SymbolStateToTextColorConverter.Convert(value.SymbolState, textColor);
        }
    }
}
