using JetBrains.Annotations;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Shapes
{
	/// <summary>
	/// A drawn line that is a segment, or a ray when ExtendToInfinity is set.
	/// </summary>
	public interface ILineShapeViewModel : IShapeViewModel, IDisposable
	{
		Segment Segment { get; }

		/// <summary> The pixel coordinates for the end of the ray or <see langword="null"/> for a segment </summary>
		[CanBeNull]
		PixelCoordinates? RayEndPixelCoordinates { get; }
		
		LineParameters LineParameters { get; set; }

		bool IsSelected { get; set; }

		/// <summary>
		/// Read-only; the shape computes it itself.
		/// </summary>
		bool IsVisible { get; }
		
		bool ExtendToInfinity { get; set; }
		
		bool ShowAngle { get; set; }
		
		/// <summary>
		/// Angle is formatted text, shown when ShowAngle is set.
		/// </summary>
		string Angle { get; }
		
		bool ShowText { get; set; }
		
		string Text { get; set; }
	}
}
