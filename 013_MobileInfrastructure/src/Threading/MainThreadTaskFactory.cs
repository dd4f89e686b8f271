/*
 * Task factory bound to the main-thread scheduler. The explicit ITaskFactory.StartNew forwards to
 * TaskFactory.StartNew, so functions started through the interface run through that scheduler.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Implementation.Tasks;
using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading
{
	public class MainThreadTaskFactory : TaskFactory, IMainThreadTaskFactory
	{
		public MainThreadTaskFactory(MainThreadTaskScheduler mainThreadTaskScheduler)
			: base(mainThreadTaskScheduler)
		{
		}

		Task<TResult> ITaskFactory.StartNew<TResult>(Func<TResult> function)
		{
			return StartNew(function);
		}
	}
}
