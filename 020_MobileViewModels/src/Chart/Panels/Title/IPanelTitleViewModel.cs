/*
 * One panel title: its text, an array of value view models shown with it, and the colors view
 * model. It notifies changes and is disposable.
 */
using System;
using System.ComponentModel;
using Common.Domain.DataSeries;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	public interface IPanelTitleViewModel : IDisposable, INotifyPropertyChanged
	{
		string Title { get; }

		IPanelValueViewModel[] Values { get; }

		IChartColorsForUIThreadViewModel ColorsViewModel { get; }
	}
}
