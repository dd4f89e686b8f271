/*
 * Builds the list of chart option toggles for the settings screen. The constructor creates one
 * option view model per ChartOption through the factory, but OptionsList stays unset until
 * Initialize runs. Initialize assembles the visible subset in display order: positions and orders
 * appear only when the caller asks for them, and targets appear only when the build
 * configuration's ShowTradingCentral is on. It then raises change notifications for the list and
 * the positions/orders flag. Dispose releases all ten option view models, including those that
 * were never added to the list.
 */
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.PerDependency, typeof(IChartOptionListViewModel))]
	public class ChartOptionListViewModel : ViewModel, IChartOptionListViewModel
	{
		private readonly IBuildConfiguration _buildConfiguration;
		/// <summary>
		/// Read from the build configuration on each access, so Initialize uses the value current
		/// at that moment.
		/// </summary>
		public bool IsTargetsOptionEnabled => _buildConfiguration.ShowTradingCentral;
		public bool ArePositionsAndOrdersOptionsEnabled { get; private set; }
		public IChartOptionViewModel TickVolumeOption { get; }
		public IChartOptionViewModel PeriodSeparatorsOption { get; }
		public IChartOptionViewModel GridOption { get; }
		public IChartOptionViewModel BidOption { get; }
		public IChartOptionViewModel AskOption { get; }
		public IChartOptionViewModel DarkThemeOption { get; }
		public IChartOptionViewModel TargetsOption { get; }
		public IChartOptionViewModel PositionsOption { get; }
		public IChartOptionViewModel OrdersOption { get; }
		public IChartOptionViewModel IndicatorTitlesOption { get; }
		public IEnumerable<IChartOptionViewModel> OptionsList { get; private set; }
		
		public ChartOptionListViewModel(IFactory<ChartOption, IChartOptionViewModel> chartSettingViewModelFactory, IBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
			AskOption = chartSettingViewModelFactory.Create(ChartOption.Ask);
			BidOption = chartSettingViewModelFactory.Create(ChartOption.Bid);
			GridOption = chartSettingViewModelFactory.Create(ChartOption.Grid);
			PeriodSeparatorsOption = chartSettingViewModelFactory.Create(ChartOption.PeriodSeparators);
			TickVolumeOption = chartSettingViewModelFactory.Create(ChartOption.TickVolume);
			DarkThemeOption = chartSettingViewModelFactory.Create(ChartOption.DarkThemeForFullScreenChart);
			TargetsOption = chartSettingViewModelFactory.Create(ChartOption.Targets);
			PositionsOption = chartSettingViewModelFactory.Create(ChartOption.Positions);
			OrdersOption = chartSettingViewModelFactory.Create(ChartOption.Orders);
			IndicatorTitlesOption = chartSettingViewModelFactory.Create(ChartOption.IndicatorTitles);
		}

		/// <summary>
		/// Display order is Ask, Bid, [Positions, Orders], Grid, PeriodSeparators, TickVolume,
		/// IndicatorTitles, [Targets], DarkTheme. For example, with both optional groups off the
		/// list has 7 entries, and with both on it has 10.
		/// </summary>
		public void Initialize(bool showPositionsAndOrdersOptions)
		{
			var options = new List<IChartOptionViewModel>
			{
				AskOption,
				BidOption
			};
			if (showPositionsAndOrdersOptions)
			{
				options.AddRange(new[] { PositionsOption, OrdersOption });
			}
			options.AddRange(new[]
			{
				GridOption,
				PeriodSeparatorsOption,
				TickVolumeOption,
				IndicatorTitlesOption
			});
			if (IsTargetsOptionEnabled)
			{
				options.Add(TargetsOption);
			}
			options.Add(DarkThemeOption);
			// A fresh list replaces any previous one, so calling Initialize again rebuilds the
			// list instead of appending to it.
			OptionsList = options;
			RaisePropertyChanged(nameof(OptionsList));
			ArePositionsAndOrdersOptionsEnabled = showPositionsAndOrdersOptions;
			RaisePropertyChanged(nameof(ArePositionsAndOrdersOptionsEnabled));
		}

		/// <summary>
		/// Every option created in the constructor is disposed here, whether or not Initialize put
		/// it in OptionsList.
		/// </summary>
		public void Dispose()
		{
			TickVolumeOption.Dispose();
			PeriodSeparatorsOption.Dispose();
			GridOption.Dispose();
			BidOption.Dispose();
			AskOption.Dispose();
			DarkThemeOption.Dispose();
			TargetsOption.Dispose();
			PositionsOption.Dispose();
			OrdersOption.Dispose();
			IndicatorTitlesOption.Dispose();
		}
	}
}
