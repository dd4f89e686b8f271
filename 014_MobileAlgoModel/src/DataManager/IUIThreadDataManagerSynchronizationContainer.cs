/*
 * Disposable container that requests a main-thread data manager and announces it through an event.
 */
using System;

namespace Mobile.AlgoModel.DataManager
{
	public interface IUIThreadDataManagerSynchronizationContainer : IDisposable
	{
		void CreateMainThreadValue();
		event Action<IMainThreadDataManager> MainThreadValueCreated;
	}
}
