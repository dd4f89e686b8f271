/*
 * Derives the confirming close position command from the plain close command without new members.
 */
namespace Mobile.ViewModels.Commands
{
	public interface IClosePositionConfirmationCommand : IClosePositionCommand
	{
	}
}
