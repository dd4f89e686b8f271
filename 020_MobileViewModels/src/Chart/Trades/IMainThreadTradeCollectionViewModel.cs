/*
 * Main-thread collection of chart trades held as a UI-thread collection. It also has a warning
 * image flag and a command that shows the limit warning dialog.
 */
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IMainThreadTradeCollectionViewModel : IDisposable
	{
		IUIThreadCollection<IChartTradeViewModel> Items { get; }
		bool IsWarningImageVisible { get; }

		IMobileCommand ShowLimitWarningDialogCommand { get; }
	}
}
