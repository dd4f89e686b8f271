/*
 * Each call returns a new, independent BusyAsyncOperationWithParameter with its own busy flag
 * around the given task function.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
	public class BusyAsyncOperationWithParameterFactory : IBusyAsyncOperationWithParameterFactory
	{
		public IBusyAsyncOperationWithParameter<TParameter> Create<TParameter>(Func<TParameter, Task> createTaskFunction)
		{
			return new BusyAsyncOperationWithParameter<TParameter>(createTaskFunction);
		}
	}
}
