/*
 * Types the double position command as an async mobile command, adding no members.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands
{
	public interface IDoublePositionCommand : IAsyncMobileCommand
	{
	}
}
