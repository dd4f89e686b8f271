/*
 * Picks a text color resource for a symbol. States that IsSymbolDisabledOrMarketBreak reports get
 * the disabled contract color; otherwise the result is the caller's int parameter, or the platform
 * black color when no parameter is given. The static Convert gives non-binding code the same
 * rules.
 */
using System;
using System.Globalization;
using Android.Content;
using MvvmCross.Platform.Converters;
using Common.Domain.Symbols;

namespace Mobile.Droid.miriNex.Converters
{
    public class SymbolStateToTextColorConverter : MvxValueConverter<SymbolState, int>
    {
        public static readonly SymbolStateToTextColorConverter Instance = new SymbolStateToTextColorConverter();

        protected override int Convert(SymbolState value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, parameter);
        }

        public static int Convert(SymbolState value, object parameter = null)
        {
            // The parameter must be null or a boxed int; anything else throws before the state is
            // looked at.
            if (parameter != null && !(parameter is int))
            {
                throw new ArgumentException(nameof(parameter), parameter.ToString());
            }

            var isSymbolDisabled = value.IsSymbolDisabledOrMarketBreak();
            if (isSymbolDisabled)
            {
                return Resource.Color.disabled_contract_color;
            }

            return (int?)parameter ?? Android.Resource.Color.Black;
        }
    }
}
