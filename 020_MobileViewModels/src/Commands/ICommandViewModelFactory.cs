/*
 * Creates a command view model from a title and a mobile command.
 */
namespace Mobile.ViewModels.Commands
{
	public interface ICommandViewModelFactory
	{
		ICommandViewModel Create(string title, IMobileCommand command);
	}
}
