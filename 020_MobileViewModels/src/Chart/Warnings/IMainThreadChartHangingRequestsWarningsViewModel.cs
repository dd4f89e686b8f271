/*
 * Main-thread warning state for hanging requests on the chart, with a command that shows the
 * hanging requests dialog.
 */
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Chart.Warnings
{
	public interface IMainThreadChartHangingRequestsWarningsViewModel : IDisposable
	{
		bool HasHangingRequests { get; }

		IMobileCommand ShowHangingRequestsDialogCommand { get; }
	}
}
