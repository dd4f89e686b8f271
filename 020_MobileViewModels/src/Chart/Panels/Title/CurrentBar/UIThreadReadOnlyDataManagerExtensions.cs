/*
 * Maps a BarComponent to the matching per-bar series of a UI-thread data manager, so callers can
 * pick a series by enum value instead of by property.
 */
using System;
using Common.Domain.DataSeries;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
	public static class UIThreadReadOnlyDataManagerExtensions
	{
		/// <summary>
		/// The data series that holds the given component of every bar.
		/// </summary>
		public static IReadOnlyDataSeries<double> GetSeries(this IUIThreadReadOnlyDataManager dataManager, BarComponent barComponent)
		{
			switch (barComponent)
			{
				case BarComponent.Open:
					return dataManager.Open;
				case BarComponent.High:
					return dataManager.High;
				case BarComponent.Low:
					return dataManager.Low;
				case BarComponent.Close:
					return dataManager.Close;
				case BarComponent.TickVolume:
					return dataManager.TickVolume;
				default:
					// Any value outside the five listed members, such as an integer cast to the
					// enum, throws here rather than returning null.
					throw new ArgumentOutOfRangeException(nameof(barComponent), barComponent, null);
			}
		}
	}
}
