/*
 * Two-way view model for one Fibonacci level. Both properties sit in mutable fields whose
 * callbacks copy each new value to the level. A toggle command flips IsDisplayed. Percentage
 * clamps negative input to zero before storing, so -5 becomes 0 and 61.8 stays 61.8.
 */
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public class FibonacciLevelDrawingParameterViewModel : ViewModel, IParameterViewModel
	{
		private readonly IMobileThreadSafeField<bool> _isDisplayed;
		private readonly IMobileThreadSafeField<double> _percentage;

		public FibonacciLevelDrawingParameterViewModel(IFibonacciLevel fibonacciLevel)
		{
			_isDisplayed = MobileThreadSafeFields.CreateMutable(
				this,
				fibonacciLevel.IsDisplayed,
				i => fibonacciLevel.IsDisplayed = i);

			_percentage = MobileThreadSafeFields.CreateMutable(
				this,
				fibonacciLevel.Percentage,
				p => fibonacciLevel.Percentage = p);

			// The toggle goes through the IsDisplayed setter, so it also reaches the level's
			// write-back callback.
			ToggleIsDisplayedCommand = new MobileRelayCommand(() => { IsDisplayed = !IsDisplayed; });
		}

		public IMobileCommand ToggleIsDisplayedCommand { get; }

		public bool IsDisplayed
		{
			get => _isDisplayed.Get();
			set => _isDisplayed.Set(value);
		}

		public double Percentage
		{
			get => _percentage.Get();
			// Only writes through this setter are clamped; the starting percentage taken from the
			// level is stored as given.
			set => _percentage.Set(CutOff(value));
		}

		private static double CutOff(double value) => value < 0d ? 0d : value;

		/// <summary>
		/// Releases both fields and the command.
		/// </summary>
		public void Dispose()
		{
			_percentage.Dispose();
			_isDisplayed.Dispose();
			ToggleIsDisplayedCommand.Dispose();
		}
	}
}
