using System;
using Common.Domain.ChartFrames;
using Mobile.Domain.Context;
using Mobile.ViewModels.Commands;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Chart.Settings.Period
{
	/// <summary>
	/// This viewModel is capable to show chart period selection info using the supplied chart period. Additionally it contacts the mainthread  
	/// interface to update the actual chart period.
	/// </summary>
	public interface IPeriodSelectorItemViewModel : IMvxNotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Display text for the period.
		/// </summary>
		string Text { get; }

		bool IsSelected { get; }
		
		/// <summary>
		/// Favorites are toggled through ToggleIsFavoriteCommand.
		/// </summary>
		bool IsFavorite { get; }
		
		ChartFramePeriod ChartFramePeriod { get; }
		
		/// <summary>
		/// When this command is executed it will update the source in the MainThreadChartFramePeriodService source. 
		/// This PeriodSelectorItemViewModel will then be udpated.
		/// Visually the period selected will be updated.
		/// </summary>
		IMobileCommand ApplyCommand { get; }
		
		/// <summary>
		/// Toggles favorite status for this period.
		/// </summary>
		IMobileCommand ToggleIsFavoriteCommand { get; }
	}
}
