/*
 * Builds BusyAsyncOperation objects for a task function. Each one receives the
 * parameterized-operation factory this factory was constructed with, which it uses to create its
 * inner operation.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
	public class BusyAsyncOperationFactory : IBusyAsyncOperationFactory
	{
		private readonly IBusyAsyncOperationWithParameterFactory _busyAsyncOperationWithParameterFactory;

		public BusyAsyncOperationFactory(IBusyAsyncOperationWithParameterFactory busyAsyncOperationWithParameterFactory)
		{
			_busyAsyncOperationWithParameterFactory = busyAsyncOperationWithParameterFactory;
		}

		public IBusyAsyncOperation Create(Func<Task> createTaskFunction)
		{
			return new BusyAsyncOperation(_busyAsyncOperationWithParameterFactory, createTaskFunction);
		}
	}
}
