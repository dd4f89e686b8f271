/*
 * Exposes the main thread's id by forwarding to the main-thread executor on every read. It is null
 * whenever the executor reports no id.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading
{
	[Export(InstanceKind.Single, typeof(IMainThreadIdProvider))]
	public class MainThreadIdProvider : IMainThreadIdProvider
	{
		private readonly IMainThreadExecutor _mainThreadExecutor;

		public MainThreadIdProvider(IMainThreadExecutor mainThreadExecutor)
		{
			_mainThreadExecutor = mainThreadExecutor;
		}

		public int? MainThreadId
		{
			get
			{
				return _mainThreadExecutor.ThreadId;
			}
		}
	}
}
