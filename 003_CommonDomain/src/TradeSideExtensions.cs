using System;

namespace Common.Domain
{
	/// <summary>
	///		Методы расширения для типа <see cref="TradeSide"/>.
	/// </summary>
	public static class TradeSideExtensions
	{
		/// <summary>
		///		Инвертировать торговую сторону.
		/// </summary>
		/// <param name="tradeSide"> Торговая сторона. </param>
		/// <returns> Инвертированная торговая сторона. </returns>
		public static TradeSide Invert(this TradeSide tradeSide)
		{
			switch (tradeSide)
			{
				case TradeSide.Buy:
					return TradeSide.Sell;
				case TradeSide.Sell:
					return TradeSide.Buy;
			}

			// Any value other than Buy or Sell, such as a cast integer, throws.
			throw new ArgumentOutOfRangeException("tradeSide");
		}

		/// <summary>
		///		Get string value of trade side.
		/// </summary>
		/// <param name="tradeSide">Side of trade.</param>
		/// <returns>String representation of trade side.</returns>
		public static string GetString(this TradeSide tradeSide)
		{
			switch (tradeSide)
			{
				case TradeSide.Buy:
					return _buyString;
				case TradeSide.Sell:
					return _sellString;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Enum names are cached once, so GetString does not allocate a string on each call.
		/// </summary>
		private static readonly string _buyString = TradeSide.Buy.ToString();
		private static readonly string _sellString = TradeSide.Sell.ToString();
	}
}
