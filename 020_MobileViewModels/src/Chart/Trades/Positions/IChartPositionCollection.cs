/*
 * Disposable collection of the positions for a chart, held as repository items.
 */
using Common.Domain.Repositories.Collections;
using Common.Domain.Trading.Positions;
using System;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
	public interface IChartPositionCollection : IDisposable
	{
		IRepositoryItems<IPosition> Items { get; }
	}
}
