/*
 * Disposable provider of the last known position range, as a nullable MinMax.
 */
using System;

namespace Mobile.ViewModels.Chart.Services
{
	public interface IUIThreadPositionMinMaxProvider : IDisposable
	{
		MinMax? GetLastKnownMinMax();
	}
}
