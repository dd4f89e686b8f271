/*
 * Wraps a function that takes a parameter and returns a task into a busy-tracked operation.
 */
using System;
using System.Threading.Tasks;

using Core.Container.Attributes;

namespace Mobile.Domain.Async
{
	public interface IBusyAsyncOperationWithParameterFactory
	{
		IBusyAsyncOperationWithParameter<TParameter> Create<TParameter>(
			Func<TParameter, Task> createTaskFunction);
	}
}
