/*
 * UI-thread owner of the hanging requests warning view model, whose main-thread counterpart is
 * annotated NotNull.
 */
using JetBrains.Annotations;
using System;

namespace Mobile.ViewModels.Chart.Warnings
{
	public interface IUIThreadChartHangingRequestsWarningsViewModel : IDisposable
	{
		[NotNull] IMainThreadChartHangingRequestsWarningsViewModel MainThreadViewModel { get; }
	}
}
