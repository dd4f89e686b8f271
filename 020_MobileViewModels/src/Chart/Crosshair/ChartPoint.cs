/*
 * Immutable pair of a timestamp and a price, both fixed by the constructor.
 */
using System;

namespace Mobile.ViewModels.Chart.Crosshair
{
	public struct ChartPoint
	{
		public ChartPoint(DateTime dateTime, double price)
		{
			Price = price;
			DateTime = dateTime;
		}

		public DateTime DateTime { get; }
		public double Price { get; }
	}
}
