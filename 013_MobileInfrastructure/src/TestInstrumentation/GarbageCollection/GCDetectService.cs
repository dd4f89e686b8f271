/*
 * Detects garbage collections with a self-renewing sentinel. The static constructor allocates an
 * unreferenced GarbageClass. When a collection finalizes that object, its finalizer schedules
 * GarbageCollected on the main-thread dispatcher at Middle priority and allocates the next
 * sentinel.
 */
using System;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.TestInstrumentation.GarbageCollection
{
	public class GarbageClass
	{
		~GarbageClass()
		{
			GCDetectService.ReportCollectionInMainThread();
			GCDetectService.NewSession();
		}
	}

	public static class GCDetectService
	{
		static GCDetectService()
		{
			NewSession();
		}

		public static event Action GarbageCollected;

		public static void ReportCollectionInMainThread()
		{
			Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() =>
				{
					GarbageCollected.Raise();
				}, DispatcherPriority.Middle, PublicCancellationToken.None);
		}

		public static void NewSession()
		{
			new GarbageClass();
		}
	}
}
