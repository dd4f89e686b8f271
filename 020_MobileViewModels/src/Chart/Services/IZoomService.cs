/*
 * Scales zoom parameters by a factor or snaps them to pixels; each operation returns a
 * ZoomParameters value.
 */
namespace Mobile.ViewModels.Chart.Services
{
	public interface IZoomService
	{
		ZoomParameters Scale(IZoomParameters zoomParameters, double scaleFactor);

		ZoomParameters SnapToPixels(IZoomParameters zoomParameters);
	}
}
