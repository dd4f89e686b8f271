/*
 * Busy-tracked async operation whose start takes an argument; it is contravariant in the parameter
 * type.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
	public interface IBusyAsyncOperationWithParameter<in TParameter>
	{
		bool IsBusy { get; }
		
		Task<bool> TryStartAsync(TParameter parameter);
		
		event Action IsBusyChanged;
	}
}
