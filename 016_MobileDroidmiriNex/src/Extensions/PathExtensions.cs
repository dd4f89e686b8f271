/*
 * Lets an Android Path move to and draw lines to PixelCoordinates. It converts X and Y with
 * ToFloat before calling the native float overloads.
 */
using Core.Framework.Extension.Extensions;
using Android.Graphics;
using Mobile.Domain.Geometry;
using Path = Android.Graphics.Path;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class PathExtensions
	{
		public static void MoveTo(this Path linePath, PixelCoordinates pixelCoordinates)
		{
			linePath.MoveTo(pixelCoordinates.X.ToFloat(), pixelCoordinates.Y.ToFloat());
		}

		public static void LineTo(this Path linePath, PixelCoordinates pixelCoordinates)
		{
			linePath.LineTo(pixelCoordinates.X.ToFloat(), pixelCoordinates.Y.ToFloat());
		}
	}
}
