/*
 * Lists the nine marker positions on a rectangle, three rows by three columns.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
	public enum RectangleMarkerPosition
	{
		TopCenter,
		TopLeft,
		TopRight,
		MiddleCenter,
		MiddleLeft,
		MiddleRight,
		BottomCenter,
		BottomLeft,
		BottomRight
	}
}
