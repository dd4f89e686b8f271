/*
 * Details shown beside a chart protection: a pips caption, a title, a thread-safe formatted profit
 * value and a command that removes the protection.
 */
using System;
using System.ComponentModel;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IProtectionDetailsViewModel: IViewModelWithRaisePropertyChanged, IDisposable, INotifyPropertyChanged
	{
		string PipsWithTitle { get; }
		string Title { get; }
		IThreadSafeValueSourceViewModel<string> FormattedProfitViewModel { get; }
		IMobileCommand RemoveProtectionCommand { get; }
	}
}
