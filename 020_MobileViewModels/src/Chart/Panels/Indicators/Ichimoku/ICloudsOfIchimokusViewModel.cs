/*
 * Disposable holder of an observable collection of Ichimoku cloud view models.
 */
using System;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
	public interface ICloudsOfIchimokusViewModel : IDisposable
	{
		ObservableCollectionWithAsserts<IIchimokuCloudsViewModel> Collection { get; }
	}
}
