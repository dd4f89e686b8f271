using System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class PositionExtensions
	{
		/// <summary>
		/// Delta pixel sign has nothing to do with index sign. Delta pixels are just added to current offset. Positive delta pixels reduce offset.
		/// You need to understand this.
		///
		/// XCoordinate indexes decrease to left
		/// <see cref="ZoomParametersExtensions.GetIndexDistanceForVerticalGridLines" />
		/// </summary>
		[Pure]
		public static ChartXCoordinate MoveByPixels(this ChartXCoordinate xCoordinate, double deltaPixels, [JetBrains.Annotations.NotNull] IZoomParameters zoomParameters)
		{
			// Sometimes zoomParameters are initialized after a few OnPreRenderAsync calls.
			// BarWidthPixels == NaN in this case.
			// NaN will cause exception in this method
			if (double.IsNaN(zoomParameters.BarWidthPixels))
			{
				return xCoordinate;
			}

			// Whole-bar width is used for the conversion, so one index step equals one bar slot in
			// pixels.
			double barWidthPixels = zoomParameters.TotalBarWidthPixels;
			// Example: 25 pixels over a 10-pixel bar gives 2.5 indexes, that is 2 whole bars plus
			// half a bar.
			double deltaIndexes = deltaPixels / barWidthPixels;

			// deltaIndexes may be negative infinity or NaN in this case.
			// We should check deltaIndexes for infinity/NaN values;
			if (double.IsInfinity(deltaIndexes) || double.IsNaN(deltaIndexes) || !CanCastDoubleToInt(deltaIndexes))
			{
				return xCoordinate;
			}

			// Truncates toward zero, so the fractional part keeps the sign of the delta.
			var deltaIndexesInt = checked((int)deltaIndexes);

			// Fraction of a bar left after the whole-bar move; with 2.5 it is 0.5, which becomes 5
			// pixels below.
			double deltaIndexesOffset = deltaIndexes - deltaIndexesInt;

			// The leftover is truncated to whole pixels, so sub-pixel movement is dropped.
			int deltaIndexesInPixels = checked((int)(deltaIndexesOffset * barWidthPixels));
			// Positive pixel deltas lower the index, matching the rule that indexes decrease to
			// the left.
			int newIndex = checked(xCoordinate.Index - deltaIndexesInt);
			double newOffset = xCoordinate.OffsetPixels - deltaIndexesInPixels;

			return new ChartXCoordinate(newIndex, newOffset);
		}

		/// <summary>
		/// It's useful for long candles. They may be extremely blurry without this operation.
		/// </summary>
		[Pure]
		public static ChartXCoordinate RoundOffset(this ChartXCoordinate xCoordinate)
		{
			double newOffset = Math.Round(xCoordinate.OffsetPixels);
			return new ChartXCoordinate(xCoordinate.Index, newOffset);
		}

		/// <summary>
		/// Delta pixel sign has nothing to do with index sign.
		/// XCoordinate indexes decrease to left
		/// <see cref="ZoomParametersExtensions.GetIndexDistanceForVerticalGridLines" />
		/// </summary>
		[Pure]
		public static double GetPixelDistance(this ChartXCoordinate xCoordinate, ChartXCoordinate anotherXCoordinate, [JetBrains.Annotations.NotNull] IZoomParameters zoomParameters)
		{
			double firstXCoordinatePixels = xCoordinate.GetAbsolutePixels(zoomParameters);
			double secondXCoordinatePixels = anotherXCoordinate.GetAbsolutePixels(zoomParameters);

			return Math.Abs(firstXCoordinatePixels - secondXCoordinatePixels);
		}

		[Pure]
		private static double GetAbsolutePixels(this ChartXCoordinate xCoordinate, [JetBrains.Annotations.NotNull] IZoomParameters zoomParameters)
		{
			// Position from index zero, in pixels; only differences between two results are
			// meaningful.
			return xCoordinate.Index * zoomParameters.TotalBarWidthPixels + xCoordinate.OffsetPixels;
		}

		[Pure]
		private static bool CanCastDoubleToInt(double value)
		{
			// Boundary values are rejected too, so the checked casts in MoveByPixels cannot
			// overflow on the whole-bar part.
			if (value >= int.MaxValue)
			{
				return false;
			}

			if (value <= int.MinValue)
			{
				return false;
			}

			return true;
		}
	}
}
