/*
 * Passes actions from the data manager to two separate dispatchers, one for the main thread and
 * one for the UI thread, both at Middle priority with no cancellation. It is registered as one
 * shared instance.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using System;

namespace Mobile.AlgoModel.DataManager
{
	[Export(InstanceKind.Single, typeof(IDataManagerAdapterDispatcher))]
	public class DataManagerAdapterDispatcher : IDataManagerAdapterDispatcher
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		public DataManagerAdapterDispatcher(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public void ExecuteInMainThread(Action action)
		{
			// The value returned by ExecuteAsync is dropped, so the caller carries on before the
			// action has run and never sees its outcome.
			_mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Middle, PublicCancellationToken.None);
		}

		public void ExecuteInUIThread(Action action)
		{
			_uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Middle, Core.Framework.Extension.Cancellation.PublicCancellationToken.None);
		}
	}
}
