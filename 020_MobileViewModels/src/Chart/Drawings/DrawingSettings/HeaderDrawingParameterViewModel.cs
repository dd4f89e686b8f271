/*
 * Title-only settings row, holding no value and no binding; Dispose does nothing since nothing is
 * subscribed.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public class HeaderDrawingParameterViewModel : ViewModel, INamedParameterViewModel
	{
		public HeaderDrawingParameterViewModel(string title)
		{
			Name = title;
		}

		public void Dispose() { }

		public string Name { get; }
	}
}
