using System;
using Core.Container;
using Core.Container.EventArgs;
using Core.Framework.Extension.Implementation;
using Core.Framework.Extension.Threading.Asserts;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// While performance tracing is on, times every instance a container creates on the main thread
	/// as a nested measure of the start-up measurer. Creations on other threads are not timed.
	/// </summary>
	public static class ContainerPerformanceService
	{
		public static void AttachIfNeeded(IContainer container)
		{
			if (!PerformanceTracingOptions.IsTracingEnabled)
			{
				return;
			}

			container.WillCreateInstance += OnWillCreateInstance;
			container.DidCreateInstance += OnDidCreateInstance;
		}

		public static void DetachMeasurementFromContainerActivations(IContainer container)
		{
			container.WillCreateInstance -= OnWillCreateInstance;
			container.DidCreateInstance -= OnDidCreateInstance;
		}

		private static void OnWillCreateInstance(WillCreateInstanceEventArgs args)
		{
			if (!MainThreadAssert.IsMainThread())
			{
				return;
			}

			// Stopped by name in OnDidCreateInstance.
			StartupPerformanceService.Instance.Measure(args.Type.Name, PerformanceEventLevel.Trace, PerformanceEventKind.DIContainer);
		}

		private static void OnDidCreateInstance(Type type)
		{
			if (!MainThreadAssert.IsMainThread())
			{
				return;
			}

			StartupPerformanceService.Instance.StopCurrentWithName(type.Name);
		}
	}
}
