/*
 * Derives the confirming reverse command from the plain reverse command without new members.
 */
namespace Mobile.ViewModels.Commands
{
	public interface IReversePositionConfirmationCommand : IReversePositionCommand
	{
	}
}
