/*
 * Disposable holder of an observable collection of indicator line view models.
 */
using System;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
	public interface IIndicatorLineCollectionViewModel : IDisposable
	{
		ObservableCollectionWithAsserts<IIndicatorLineViewModel> IndicatorLines { get; }
	}
}
