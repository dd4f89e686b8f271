/*
 * Empty parameter type for the blotter page; it carries no values.
 */
namespace Mobile.ViewModels.Blotter
{
	public class BlotterAppViewModelParameters
	{
	}
}
