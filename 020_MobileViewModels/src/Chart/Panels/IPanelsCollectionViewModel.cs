/*
 * Holds the chart's panels: one main panel, an observable collection of indicator panels, and
 * AllPanels as an enumerable of panels. It raises PositionChangeRequested with change arguments
 * and supports change notification and disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels
{
	public interface IPanelsCollectionViewModel : IDisposable, INotifyPropertyChanged
	{
		IMainPanelViewModel MainPanelViewModel { get; }

		ObservableCollectionWithAsserts<IIndicatorPanelViewModel> IndicatorPanels { get; }

		IEnumerable<IPanelViewModel> AllPanels { get; }

		event Action<ChartXCoordinateChangeArgs> PositionChangeRequested;
	}
}
