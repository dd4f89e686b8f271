/*
 * Maps each drawing type to its localized display name. Any value without a case throws
 * ArgumentOutOfRangeException. DrawingViewModel calls this in its constructor, so a new
 * DrawingType member needs a case here or building its view model throws.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Drawings
{
	public static class DrawingTypeExtensions
	{
		public static string ToDisplayName(this DrawingType drawingType)
		{
			switch (drawingType)
			{
				case DrawingType.HorizontalLine:
					return MobileStrings.HorizontalLine;
				case DrawingType.VerticalLine:
					return MobileStrings.VerticalLine;
				case DrawingType.TrendLine:
					return MobileStrings.TrendLine;
				case DrawingType.Ray:
					return MobileStrings.Ray;
				case DrawingType.FibonacciRetracement:
					return MobileStrings.FibonacciRetracement;
				case DrawingType.EquidistantPriceChannel:
					return MobileStrings.EquidistantPriceChannel;
				case DrawingType.Rectangle:
					return MobileStrings.Rectangle;
				default:
					throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
			}
		}
	}
}
