/*
 * Adapts the parameterized busy operation to a parameterless one. The constructor wraps
 * createTaskFunction in a lambda that ignores its object argument. IsBusy and IsBusyChanged
 * forward to the inner operation, so handlers subscribe to it directly.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
	public class BusyAsyncOperation : IBusyAsyncOperation
	{
		private readonly IBusyAsyncOperationWithParameter<object> _innerBusyAsyncOperationWithDummyParameter;

		public BusyAsyncOperation(IBusyAsyncOperationWithParameterFactory busyAsyncOperationWithParameterFactory, Func<Task> createTaskFunction)
		{
			_innerBusyAsyncOperationWithDummyParameter = busyAsyncOperationWithParameterFactory.Create<object>(_ => createTaskFunction.Invoke());
		}

		public bool IsBusy => _innerBusyAsyncOperationWithDummyParameter.IsBusy;

		public event Action IsBusyChanged
		{
			add => _innerBusyAsyncOperationWithDummyParameter.IsBusyChanged += value;
			remove => _innerBusyAsyncOperationWithDummyParameter.IsBusyChanged -= value;
		}

		public async Task<bool> TryStartAsync()
		{
			// Passes null as the ignored parameter. Yields false when a run is already active.
			return await _innerBusyAsyncOperationWithDummyParameter.TryStartAsync(null);
		}
	}
}
