using System;

namespace Mobile.AlgoModel.Indicators
{
	/// <summary>
	/// Keeps the UI-thread parameter values and the main-thread instance equal to the settings'
	/// values until disposed.
	/// </summary>
	public interface ISynchronizeIndicatorParameterValuesUIThreadService : IDisposable
	{
	}
}
