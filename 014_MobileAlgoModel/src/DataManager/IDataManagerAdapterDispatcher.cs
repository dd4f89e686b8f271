/*
 * Runs actions on either the main thread or the UI thread.
 */
using System;
using JetBrains.Annotations;

namespace Mobile.AlgoModel.DataManager
{
	public interface IDataManagerAdapterDispatcher
	{
		void ExecuteInMainThread([NotNull] Action action);
		void ExecuteInUIThread([NotNull] Action action);
	}
}
