/*
 * Lets the user pick the spark chart period from three fixed options and stores the choice in
 * spark chart settings storage. The selected option lives in a thread safe field. Its change
 * callback writes the value to storage and, from the second call on, sends an analytics event.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.Domain.Analytic.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Settings
{
	[Export(InstanceKind.PerDependency, typeof(ISparkChartSettingsViewModel))]
	public class SparkChartSettingsViewModel : ViewModel, ISparkChartSettingsViewModel
	{
		private readonly IAnalyticService _analyticService;
		public IEnumerable<IListOptionViewModelWithValue<SparkChartPeriod>> Options { get; } = new[]
		{
			new ListOptionViewModelWithValue<SparkChartPeriod>(MobileStrings.PastHour_m1, SparkChartPeriod.Hour),
			new ListOptionViewModelWithValue<SparkChartPeriod>(MobileStrings.PastDay_m30, SparkChartPeriod.Day),
			new ListOptionViewModelWithValue<SparkChartPeriod>(MobileStrings.PastWeek_H3, SparkChartPeriod.Week)
		};
		private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<SparkChartPeriod>> _sparkChartPeriodThreadSafeField;
		private readonly ISparkChartSettingsStorage _sparkChartSettingsStorage;

		/// <summary>
		/// False until the first callback, so that call only stores the value and sends no
		/// analytics event.
		/// </summary>
		private bool _isInitialized = false;

		public SparkChartSettingsViewModel(ISparkChartSettingsStorage sparkChartSettingsStorage, IAnalyticService analyticService)
		{
			_sparkChartSettingsStorage = sparkChartSettingsStorage;
			_analyticService = analyticService;
			_sparkChartPeriodThreadSafeField = MobileThreadSafeFields.CreateMutable<IListOptionViewModelWithValue<SparkChartPeriod>>(this, OnSparkChartPeriodChanged);
			// Picks the option whose value equals the stored period; First throws if the stored
			// period matches none of the three options.
			SelectedSparkChartPeriod = Options.First(period => _sparkChartSettingsStorage.SparkChartPeriod == period.Value);
		}

		public IListOptionViewModelWithValue<SparkChartPeriod> SelectedSparkChartPeriod
		{
			get => _sparkChartPeriodThreadSafeField.Get();
			set => _sparkChartPeriodThreadSafeField.Set(value);
		}

		private void OnSparkChartPeriodChanged(IListOptionViewModelWithValue<SparkChartPeriod> sparkChartPeriod)
		{
			// Example: once the flag is set, choosing the Week option tracks an event carrying the
			// text Week and then stores Week.
			if (_isInitialized)
				_analyticService.Track(new SparkChartsSettingsOpenedEvent(sparkChartPeriod.Value.ToString()));
			_sparkChartSettingsStorage.SparkChartPeriod = sparkChartPeriod.Value;
			_isInitialized = true;
		}

		public void Dispose() => _sparkChartPeriodThreadSafeField.Dispose();
	}
}
