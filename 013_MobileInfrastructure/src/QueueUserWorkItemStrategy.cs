/*
 * Runs each given action on a thread-pool thread and returns at once; a new strategy is built per
 * dependency.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Implementation.Tasks;

namespace Mobile.Infrastructure
{
	[Export(InstanceKind.PerDependency, typeof (IQueueUserWorkItemStrategy))]
	public class QueueUserWorkItemStrategy : IQueueUserWorkItemStrategy
	{
		public void Execute(Action action)
		{
			ThreadPool.QueueUserWorkItem(_ => action());
		}
	}
}
