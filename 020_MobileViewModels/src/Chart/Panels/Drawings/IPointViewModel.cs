/*
 * A chart point made of a nullable price and a nullable date-time, with change notification and
 * disposal.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface IPointViewModel : INotifyPropertyChanged, IDisposable
	{
		double? Price { get; set; }

		DateTime? DateTime { get; set; }
	}
}
