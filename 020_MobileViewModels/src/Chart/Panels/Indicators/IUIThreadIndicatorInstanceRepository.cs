/*
 * Repository of UI-thread indicator instances. It adds indicators from settings and tries to
 * remove them, reporting with a bool whether it did. It raises IndicatorAllValuesChanged and is
 * disposable.
 */
using System;
using Common.Domain.Repositories.Collections;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.Settings;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
	public interface IUIThreadIndicatorInstanceRepository : IDisposable
	{
		IRepositoryItems<IUIThreadIndicatorInstance> Instances { get; }

		void AddIndicator(UIThreadIndicatorSettings settings);
		
		bool TryToRemoveIndicator(UIThreadIndicatorSettings settings);
		
		event Action IndicatorAllValuesChanged;
	}
}
