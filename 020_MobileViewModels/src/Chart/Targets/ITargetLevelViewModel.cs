/*
 * Target level view model that adds a pips caption with title and a command named for showing the
 * action sheet.
 */
using Mobile.ViewModels.Commands;
using System.ComponentModel;
using System;

namespace Mobile.ViewModels.Chart.Targets
{
	public interface ITargetLevelViewModel : IMobileLevelViewModel, INotifyPropertyChanged, IDisposable
	{
		string PipsWithTitle { get; }
		IMobileCommand ShowActionSheetCommand { get; }
	}
}
