/*
 * Returns the managed id of whichever thread reads CurrentThreadId. Although the type is nullable,
 * this implementation always yields a value.
 */
using System.Threading;
using Core.Container.Attributes;
using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading
{
	[Export(InstanceKind.Single, typeof(ICurrentThreadIdProvider))]
	public class CurrentThreadIdProvider : ICurrentThreadIdProvider
	{
		public int? CurrentThreadId
		{
			get { return Thread.CurrentThread.ManagedThreadId; }
		}
	}
}
