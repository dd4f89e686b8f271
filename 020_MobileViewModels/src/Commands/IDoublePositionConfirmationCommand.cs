/*
 * Derives the confirming double command from the plain double command; the confirmation class in
 * this document implements it.
 */
namespace Mobile.ViewModels.Commands
{
	public interface IDoublePositionConfirmationCommand : IDoublePositionCommand
	{
	}
}
