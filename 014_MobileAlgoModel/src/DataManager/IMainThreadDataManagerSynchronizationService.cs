using System;

namespace Mobile.AlgoModel.DataManager
{
	/// <summary>
	/// Mirrors a main-thread data manager into a UI-thread one until disposed on the main thread.
	/// </summary>
	public interface IMainThreadDataManagerSynchronizationService : IDisposable
	{
	}
}
