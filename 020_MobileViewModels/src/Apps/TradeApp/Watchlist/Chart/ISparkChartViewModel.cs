/*
 * Small price chart: a read-only list of points, a direction and a HasData flag. It notifies
 * property changes and is disposable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;

public interface ISparkChartViewModel : INotifyPropertyChanged, IDisposable
{
	IReadOnlyList<double> Points { get; }
	SparkChartDirectionType DirectionType { get; }
	bool HasData { get; }
}
