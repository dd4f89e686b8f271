/*
 * Disposable provider of the main panel's visible range, returned as a nullable MinMax.
 */
using System;

namespace Mobile.ViewModels.Chart.Services
{
	public interface IMainPanelVisibleMinMaxProvider : IDisposable
	{
		MinMax? Calculate();
	}
}
