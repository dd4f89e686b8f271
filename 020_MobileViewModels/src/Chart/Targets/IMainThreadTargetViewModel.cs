/*
 * Main-thread target view model that exposes its levels as a UI-thread collection and notifies
 * property changes.
 */
using System.ComponentModel;
using System;

namespace Mobile.ViewModels.Chart.Targets
{
	public interface IMainThreadTargetViewModel : INotifyPropertyChanged, IDisposable
	{
		Collections.IUIThreadCollection<IMobileLevelViewModel> Levels { get; }
	}
}
