/*
 * View model for a chart target sheet that exposes its content view model and is initialized
 * asynchronously from a symbol name.
 */
using Common.ViewModels.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using System;

namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
	public interface IChartTargetSheetViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
	{
		ITargetActionSheetContentViewModel TargetActionSheetContentViewModel { get; }
		Task InitAsync(string symbolName);
	}
}
