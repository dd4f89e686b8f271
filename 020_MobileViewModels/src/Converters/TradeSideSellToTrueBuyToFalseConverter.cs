/*
 * Mirrors the buy converter: Sell maps to true and any other side to false, while true converts
 * back to Sell and false to Buy.
 */
using System;
using System.Globalization;
using Common.Domain;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class TradeSideSellToTrueBuyToFalseConverter : MvxValueConverter<TradeSide, bool>
	{
		private TradeSideSellToTrueBuyToFalseConverter()
		{
		}

		protected override bool Convert(TradeSide value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert(value);
		}

		protected override TradeSide ConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			return value ? TradeSide.Sell : TradeSide.Buy;
		}

		/// <summary>
		/// Callable from code through Instance, since the constructor is private.
		/// </summary>
		public bool Convert(TradeSide value)
		{
			// Never throws; any value that is not Sell, including an undefined one, gives false.
			return value == TradeSide.Sell;
		}

		public static readonly TradeSideSellToTrueBuyToFalseConverter Instance = new TradeSideSellToTrueBuyToFalseConverter();
	}
}
