/*
 * Mobile command that can also be executed as an awaitable task.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Commands.Async
{
	public interface IAsyncMobileCommand : IMobileCommand
	{
		Task ExecuteAsync();
	}
}
