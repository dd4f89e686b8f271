/*
 * Helpers on a vertical price-to-pixel mapping defined by the price at the top edge and the price
 * per pixel: an overlap test, shifting by price or pixels, and scaling. Each helper returns a new
 * mapping instead of changing the input.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class YTransformationExtensions
	{
		/// <summary>
		/// Each mapping covers prices from its top price down to the price at the given pixel
		/// height. Two mappings overlap when an end of one range lies within the other range.
		/// </summary>
		public static bool Crosses(this IYTransformation firstTransformation, IYTransformation secondTransformation, double height)
		{
			double firstFromPrice = firstTransformation.GetPriceByPixel(height);
			double secondFromPrice = secondTransformation.GetPriceByPixel(height);
			double firstToPrice = firstTransformation.PriceOnTop;
			double secondToPrice = secondTransformation.PriceOnTop;

			bool doesSecondBarCrossTopBorderOfFirst = secondToPrice.IsBetween(firstToPrice, firstFromPrice);
			bool doesFirstBarCrossTopBorderOfSecond = secondFromPrice.IsBetween(firstToPrice, firstFromPrice);
			bool doesSecondBarCrossBottomBorderOfFirst = firstToPrice.IsBetween(secondToPrice, secondFromPrice);
			bool doesFirstBarCrossBottomBorderOfSecond = firstFromPrice.IsBetween(secondToPrice, secondFromPrice);

			return doesSecondBarCrossTopBorderOfFirst ||
				   doesFirstBarCrossTopBorderOfSecond ||
				   doesSecondBarCrossBottomBorderOfFirst ||
				   doesFirstBarCrossBottomBorderOfSecond;
		}

		[Pure]
		public static IYTransformation TryMoveByPrice(this IYTransformation yTransformation, double priceDifference)
		{
			double priceOnTop = yTransformation.PriceOnTop + priceDifference;
			double pixelPrice = yTransformation.PixelPrice;

			// A NaN top price or NaN pixel price returns the input mapping unchanged, rather than
			// producing a mapping that contains NaN.
			return double.IsNaN(priceOnTop) || double.IsNaN(pixelPrice)
				? yTransformation
				: new YTransformation(priceOnTop, pixelPrice);
		}

		[Pure]
		public static YTransformation MoveByPixels(this IYTransformation yTransformation, double pixelDifference)
		{
			double priceDistance = yTransformation.GetPriceDistanceFromPixelDistance(pixelDifference);

			return new YTransformation(yTransformation.PriceOnTop + priceDistance, yTransformation.PixelPrice);
		}

		[Pure]
		public static YTransformation Scale(this IYTransformation yTransformation, double scaleFactor)
		{
			// Dividing the price per pixel by the factor, for example 0.5 by 2 giving 0.25, makes
			// the same price range span twice as many pixels while the top price stays fixed.
			double newPixelPrice = yTransformation.PixelPrice / scaleFactor;
			return new YTransformation(yTransformation.PriceOnTop, newPixelPrice);
		}
	}
}
