/*
 * Async operation with a busy flag, a change event and a start attempt that returns a bool.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
	public interface IBusyAsyncOperation
	{
		bool IsBusy { get; }
		
		Task<bool> TryStartAsync();
		
		event Action IsBusyChanged;
	}
}
