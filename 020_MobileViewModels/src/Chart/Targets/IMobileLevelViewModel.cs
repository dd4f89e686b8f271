/*
 * Pairs a shared level view model with the panel context of the chart panel it belongs to.
 */
using Mobile.ViewModels.Chart.Context;
using Common.ViewModels.Charts.Targets;
using System.ComponentModel;
using System;

namespace Mobile.ViewModels.Chart.Targets
{
	public interface IMobileLevelViewModel : INotifyPropertyChanged, IDisposable
	{
		IPanelContext PanelContext { get; }
		ILevelViewModel LevelViewModel { get; }
	}
}
