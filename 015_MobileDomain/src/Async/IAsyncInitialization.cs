/*
 * Marks objects whose readiness is exposed as an awaitable Initialization task.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
	public interface IAsyncInitialization
	{
		Task Initialization { get; }
	}
}
