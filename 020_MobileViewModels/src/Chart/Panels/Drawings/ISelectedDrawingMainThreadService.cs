/*
 * Holds the selected main-thread drawing, which can be set, and offers a Changed event for
 * listeners.
 */
using System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface ISelectedDrawingMainThreadService
	{
		IMainThreadDrawing SelectedDrawing { get; set; }

		event Action Changed;
	}
}
