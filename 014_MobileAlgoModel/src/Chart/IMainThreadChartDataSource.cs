/*
 * Loads one symbol and frame period into a data manager. It exposes reload, paging of older
 * history, loading status, errors, and a notification after each full reload.
 */
using System;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.Repositories;
using JetBrains.Annotations;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart {
	public interface IMainThreadChartDataSource : IDisposable, ILoadingStatusProvider
	{
		void Load(string symbolName, ChartFramePeriod chartFramePeriod);
		void ReloadAsync();
		void LoadHistoryAsync();
		IMainThreadDataManager DataManager { get; }
		event Action Reloaded;
		event Action ErrorHandled;
		bool HasMoreHistory { get; }
		IChartSourceError Error { get; }
	}
}
