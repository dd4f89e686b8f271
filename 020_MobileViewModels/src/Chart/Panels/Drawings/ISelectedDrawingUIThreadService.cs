/*
 * Gives read-only access to the selected main-thread drawing.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface ISelectedDrawingUIThreadService
	{
		IMainThreadDrawing SelectedDrawing { get; }
	}
}
