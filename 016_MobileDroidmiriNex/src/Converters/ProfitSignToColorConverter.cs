/*
 * Colors profit text by sign: Positive gives defaultBuyColor and Negative gives defaultSellColor.
 * Every other ProfitSign value returns MvxBindingConstant.UnsetValue instead of a color.
 */
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Converters
{
    using System;
    using System.Globalization;
    using Common.Domain.Trading.Positions;

    public class ProfitSignToColorConverter : IMvxValueConverter
    {
        public static readonly ProfitSignToColorConverter Instance = new ProfitSignToColorConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing needs a non-null value; a null bound value throws NullReferenceException
            // here.
            switch ((ProfitSign)value)
            {
                case ProfitSign.Positive: return Resource.Color.defaultBuyColor;
                case ProfitSign.Negative: return Resource.Color.defaultSellColor;
                default: return MvxBindingConstant.UnsetValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => MvxBindingConstant.DoNothing;
    }
}
