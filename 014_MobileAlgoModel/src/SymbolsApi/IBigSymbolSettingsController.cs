using System;

namespace Mobile.AlgoModel.SymbolsApi
{
	/// <summary>
	/// Answers symbol settings requests from the dispatcher until disposed.
	/// </summary>
	public interface IBigSymbolSettingsController : IDisposable
	{
	}
}
