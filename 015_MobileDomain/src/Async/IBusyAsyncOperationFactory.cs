/*
 * Wraps a task-producing function into a busy-tracked async operation.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Mobile.Domain.Async
{
	public interface IBusyAsyncOperationFactory
	{
		IBusyAsyncOperation Create(Func<Task> createTaskFunction);
	}
}
