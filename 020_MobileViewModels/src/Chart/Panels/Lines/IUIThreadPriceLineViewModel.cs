/*
 * A price line on a panel: a nullable price, the panel context and the colors view model, with
 * change notification and disposal.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Lines
{
	public interface IUIThreadPriceLineViewModel : INotifyPropertyChanged, IDisposable
	{
		double? Price { get; }
		
		IPanelContext PanelContext { get; }

		IChartColorsForUIThreadViewModel ColorsViewModel { get; }
	}
}
