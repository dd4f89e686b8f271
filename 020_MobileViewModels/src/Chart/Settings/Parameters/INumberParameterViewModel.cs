/*
 * Named parameter with validation, holding a value of a struct type, optional minimum and maximum
 * bounds and a step size.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
	public interface INumberParameterViewModel<T> : INamedParameterViewModel , IViewModelWithValidation where T : struct
	{
		T Value { get; set; }

		T? MinValue { get; }
		
		T? MaxValue { get; }
		
		T StepSize { get; }
	}
}
