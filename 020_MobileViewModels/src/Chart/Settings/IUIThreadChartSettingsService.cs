using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Mobile.AlgoModel.Indicators.Settings;

namespace Mobile.ViewModels.Chart.Settings
{
	/// <summary>
	/// UI-thread copy of the indicator settings.
	/// </summary>
	public interface IUIThreadChartSettingsService : IReadyStatusProvider
	{
		// Collection of this type specifically (not generically).
		// It has a method "Get(indicatorInstanceId)" that prevents common source of bugs.
		// Also, for readability.
		IRepositoryItems<UIThreadIndicatorSettings> Indicators { get; }
	}
}
