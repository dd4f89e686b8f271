/*
 * Shows a numbered toast, when test tools are enabled, for each collection that GCDetectService
 * reports. The constructor subscribes to its static event.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.TestInstrumentation.GarbageCollection
{
	[Export(InstanceKind.Single, typeof(GCReportService))]
	public class GCReportService
	{
		private readonly IToastService _toastService;
		/// <summary>
		/// Starts at 1 and is post-incremented, so the first toast reads #1 and the next #2.
		/// </summary>
		private int _counter = 1;

		public GCReportService(IToastService toastService)
		{
			_toastService = toastService;
			GCDetectService.GarbageCollected += OnGarbageCollected;
		}

		private void OnGarbageCollected()
		{
			_toastService.ShowSingleToastIfTestToolsEnabled($"Garbage Collection #{_counter++} detected");
		}
	}
}
