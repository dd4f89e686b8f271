using System;

namespace Mobile.AlgoModel.Indicators
{
	/// <summary>
	/// Keeps the UI-thread line styles equal to the settings' styles until disposed.
	/// </summary>
	public interface ISynchronizeIndicatorLineStylesUIThreadService : IDisposable
	{
	}
}
