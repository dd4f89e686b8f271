/*
 * Geometry helpers for drawing segments in two coordinate spaces: price/time points with nullable
 * parts, and pixel coordinates. They give level values at a percentage between the end points, the
 * minimum, maximum and span along the time or x axis, middle points, and presence checks. The
 * nullable variants propagate null through lifted arithmetic instead of throwing.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class SegmentExtensions
	{
		/// <summary>
		/// Measured from the end point back toward the start: percentage 0 gives the end price and
		/// 1 gives the start price. For example, start 100, end 200 and 0.25 give 200 - 100 * 0.25
		/// = 175. A null price on either point yields null.
		/// </summary>
		public static double? GetLevelPrice(this ISegment<IPoint> segment, double percentage)
		{
			double? toPrice = segment.EndPoint.Price;
			double? delta = segment.GetDeltaPrice();
			return toPrice - delta * percentage;
		}

		public static DateTime? GetMinDateTime(this ISegment<IPoint> segment)
		{
			DateTime? startDateTime = segment.StartPoint.DateTime;
			DateTime? endDateTime = segment.EndPoint.DateTime;

			// A lifted comparison is false when either value is null, so in that case the start
			// value is returned.
			return startDateTime > endDateTime ? endDateTime : startDateTime;
		}

		public static DateTime? GetMaxDateTime(this ISegment<IPoint> segment)
		{
			DateTime? startDateTime = segment.StartPoint.DateTime;
			DateTime? endDateTime = segment.EndPoint.DateTime;

			// As with the minimum, the start value is returned when either date is null.
			return startDateTime < endDateTime ? endDateTime : startDateTime;
		}

		public static TimeSpan? GetDeltaDateTime(this ISegment<IPoint> segment)
		{
			DateTime? minDateTime = segment.GetMinDateTime();
			DateTime? maxDateTime = segment.GetMaxDateTime();

			// The span is never negative, and it is null if either end is missing.
			return maxDateTime - minDateTime;
		}

		private static double? GetDeltaPrice(this ISegment<IPoint> segment)
		{
			double? toPrice = segment.EndPoint.Price;
			double? fromPrice = segment.StartPoint.Price;
			return toPrice - fromPrice;
		}

		public static double GetMinX(this ISegment<PixelCoordinates> segment)
		{
			double startPointX = segment.StartPoint.X;
			double endPointX = segment.EndPoint.X;
			return startPointX > endPointX ? endPointX : startPointX;
		}

		public static double GetMaxX(this ISegment<PixelCoordinates> segment)
		{
			double startPointX = segment.StartPoint.X;
			double endPointX = segment.EndPoint.X;
			return startPointX < endPointX ? endPointX : startPointX;
		}

		public static double GetDeltaX(this ISegment<PixelCoordinates> segment)
		{
			double minX = segment.GetMinX();
			double maxX = segment.GetMaxX();
			return maxX - minX;
		}

		/// <summary>
		/// Same rule as GetLevelPrice on the pixel axis. For example, start Y 40, end Y 100 and 0.5
		/// give 100 - 60 * 0.5 = 70.
		/// </summary>
		public static double GetLevelY(this ISegment<PixelCoordinates> segment, double percentage)
		{
			double toY = segment.EndPoint.Y;
			double delta = segment.GetDeltaY();

			return toY - delta * percentage;
		}

		/// <summary>
		/// Non-null counterpart of GetLevelPrice. Reading .Value throws InvalidOperationException
		/// when a price is missing, so call HasValue first.
		/// </summary>
		public static double GetLevelY(this ISegment<IPoint> segment, double percentage)
		{
			double toPrice = segment.EndPoint.Price.Value;
			double delta = segment.GetDeltaPrice().Value;
			return toPrice - delta * percentage;
		}

		private static double GetDeltaY(this ISegment<PixelCoordinates> segment)
		{
			return segment.EndPoint.Y - segment.StartPoint.Y;
		}

		public static bool HasNotDefaultValues(this Segment segment)
		{
			return segment.StartPoint != default &&
				   segment.EndPoint != default;
		}

		public static bool HasValue(this ISegment<PixelCoordinates?> segment)
		{
			return segment.StartPoint.HasValue && segment.EndPoint.HasValue;
		}

		public static bool HasValue(this ISegment<IPoint> segment)
		{
			return segment.StartPoint.Price.HasValue &&
				   segment.StartPoint.DateTime.HasValue &&
				   segment.EndPoint.Price.HasValue &&
				   segment.EndPoint.DateTime.HasValue;
		}

		/// <summary>
		/// Throws if either point is null, which is why GetMiddlePoint checks HasValue first.
		/// </summary>
		public static ISegment<PixelCoordinates> Value(this ISegment<PixelCoordinates?> segment)
		{
			return new Segment(segment.StartPoint.Value, segment.EndPoint.Value);
		}

		public static PixelCoordinates? GetMiddlePoint(this ISegment<PixelCoordinates?> segment)
		{
			if (!segment.HasValue())
			{
				return null;
			}

			return segment.Value().GetMiddlePoint();
		}

		/// <summary>
		/// Plain average of the coordinates; for example, (0,10) and (4,20) give (2,15).
		/// </summary>
		public static PixelCoordinates GetMiddlePoint(this ISegment<PixelCoordinates> segment)
		{
			return PixelCoordinates.Create(
				(segment.StartPoint.X + segment.EndPoint.X) / 2,
				(segment.StartPoint.Y + segment.EndPoint.Y) / 2);
		}
	}
}
