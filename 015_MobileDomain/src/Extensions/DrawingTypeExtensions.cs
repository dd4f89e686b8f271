/*
 * Maps a DrawingType to its UI-thread drawing type. TrendLine and Ray both become Beam, and
 * FibonacciRetracement maps to itself. Any other value throws ArgumentOutOfRangeException, so a
 * newly added DrawingType needs its own case here.
 */
using System;
using Mobile.Domain.Drawings;

namespace Mobile.Domain.Extensions
{
    public static class DrawingTypeExtensions
    {
        public static UIThreadDrawingType ToUITreadDrawingType(this DrawingType drawingType)
        {
            switch (drawingType)
            {
                case DrawingType.TrendLine:
                case DrawingType.Ray:
                    return UIThreadDrawingType.Beam;

                case DrawingType.FibonacciRetracement:
                    return UIThreadDrawingType.FibonacciRetracement;

                default:
                    throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
            }
        }
    }
}
