/*
 * A parameter view model that also carries a name.
 */
namespace Mobile.ViewModels.Chart.Settings.Parameters
{
	public interface INamedParameterViewModel : IParameterViewModel
	{
		string Name { get; }
	}
}
