using System;

namespace Mobile.AlgoModel.DataManager
{
	/// <summary>
	/// Keeps one UI-thread series in step with one main-thread series until disposed.
	/// </summary>
	public interface ISingleDataSeriesSynchronizationService : IDisposable
	{
	}
}
