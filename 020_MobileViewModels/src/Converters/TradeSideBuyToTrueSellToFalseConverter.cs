/*
 * Maps a trade side to true for Buy and false otherwise, and maps true back to Buy and false to
 * Sell, for a two-way boolean binding.
 */
using System;
using System.Globalization;
using Common.Domain;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class TradeSideBuyToTrueSellToFalseConverter : MvxValueConverter<TradeSide, bool>
	{
		private TradeSideBuyToTrueSellToFalseConverter()
		{
		}

		protected override bool Convert(TradeSide value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert(value);
		}

		protected override TradeSide ConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			return value ? TradeSide.Buy : TradeSide.Sell;
		}

		/// <summary>
		/// A public instance overload, reached through Instance since the constructor is private.
		/// </summary>
		public bool Convert(TradeSide value)
		{
			// Any side other than Buy gives false, so unlike the switch converters this never
			// throws.
			return value == TradeSide.Buy;
		}

		public static readonly TradeSideBuyToTrueSellToFalseConverter Instance = new TradeSideBuyToTrueSellToFalseConverter();
	}
}
