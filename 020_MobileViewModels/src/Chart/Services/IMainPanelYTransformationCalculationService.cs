using System;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Calculates an instance of <see cref="IYTransformation"/> for <see cref="IMainPanelViewModel"/>, according <see cref="ScaleMode"/>.
	/// See <see cref="IYTransformation"/> for more details.
	/// </summary>
	public interface IMainPanelYTransformationCalculationService : IDisposable
	{
		/// <summary>
		/// The height is passed in so the result fits the current panel size.
		/// </summary>
		IYTransformation Calculate(double heightInPixels);
	}
}
