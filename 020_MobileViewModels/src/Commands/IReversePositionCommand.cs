/*
 * Types the reverse position command as an async mobile command with nothing added.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands
{
	public interface IReversePositionCommand : IAsyncMobileCommand
	{
	}
}
