using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Calculates an instance of <see cref="IYTransformation"/> for <see cref="IIndicatorPanelViewModel"/>, according <see cref="ScaleMode"/>.
	/// See <see cref="IYTransformation"/> for more details.
	/// </summary>
	public interface IIndicatorPanelYTransformationCalculationService
	{
		/// <summary>
		/// Computes the y transformation for an indicator panel.
		/// </summary>
		IYTransformation Calculate(IIndicatorPanelViewModel panelViewModel);
	}
}
