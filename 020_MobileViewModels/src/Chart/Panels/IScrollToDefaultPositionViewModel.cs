/*
 * View model for the scroll-to-default-position control. It exposes its current kind and a command
 * that scrolls to the end, and it can raise property changed.
 */
using System;
using System.ComponentModel;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Panels
{
	public interface IScrollToDefaultPositionViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
	{
		ScrollToDefaultPositionKind ScrollToDefaultPositionKind { get; }
		IMobileCommand ScrollToTheEndCommand { get; }
	}
}
