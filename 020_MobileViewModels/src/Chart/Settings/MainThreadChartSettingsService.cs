/*
 * Keeps the chart settings used on the main thread in step with the persisted per-user settings
 * and with the UI thread, which it reaches only through chart dispatcher messages. Adding,
 * removing or restyling an indicator, or changing a parameter, updates the persisted memento list
 * and the in-memory main-thread collection, then publishes a message. When the persisted user
 * settings are swapped, the collection is refilled and a reload message is sent. Option changes
 * arrive as messages, and the accessor class creates the service on the main thread and triggers
 * its initialize message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Guid;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.PluginSystem;
using Mobile.CrossDomain.Metadata;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.ChartDispatcher;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToMainThread;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread;
using Mobile.ViewModels.Extensions;
using IndicatorData = Mobile.ViewModels.Chart.ChartDispatcher.Messages.IndicatorData;

namespace Mobile.ViewModels.Chart.Settings
{
	[Export(InstanceKind.Single, "Chart", typeof(IMainThreadChartSettingsService))]
	public class MainThreadChartSettingsService : ReadyStatusWrapper, IMainThreadChartSettingsService
	{
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IChartMessageDispatcher _chartMessageDispatcher;
		private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
		private readonly IDefaultIndicatorSettingsMementoFactory _defaultIndicatorSettingsMementoFactory;
		private readonly IDevFailService _devFailService;
		private readonly IGuidService _guidService;
		
		private readonly IIndicatorRegistry _indicatorRegistry;
		/// <summary>
		/// Main-thread mirror of the persisted indicator list; it is filled from that list on
		/// reload and on initialize, and the public methods edit it alongside the list.
		/// </summary>
		private readonly IRepositoryItemsCollection<MainThreadIndicatorSettings> _indicators;

		private readonly ILineStyleMementoFactory _lineStyleMementoFactory;
		/// <summary>
		/// Cancelled on Dispose, which ends a pending wait for the indicator registry in
		/// SendInitializeMessage.
		/// </summary>
		private readonly IPrivateCancellationToken _privateCancellationToken;

		public MainThreadChartSettingsService(
			IDevFailService devFailService,
			IChartSettingsPersistenceService chartSettingsPersistenceService,
			IGuidService guidService,
			IDefaultIndicatorSettingsMementoFactory defaultIndicatorSettingsMementoFactory,
			IIndicatorRegistry indicatorRegistry,
			ILineStyleMementoFactory lineStyleMementoFactory,
			IChartMessageDispatcher chartMessageDispatcher,
			IBuildConfiguration buildConfiguration,
			IPrivateCancellationTokenFactory cancellationTokenFactory)
			: base(indicatorRegistry)
		{
			_devFailService = devFailService;
			_guidService = guidService;
			_defaultIndicatorSettingsMementoFactory = defaultIndicatorSettingsMementoFactory;
			_indicatorRegistry = indicatorRegistry;
			_lineStyleMementoFactory = lineStyleMementoFactory;

			_chartSettingsPersistenceService = chartSettingsPersistenceService;
			_chartSettingsPersistenceService.IndicatorsUpdated += OnPersistenceServiceIndicatorsUpdated;
			_indicators = new RepositoryItemsCollection<MainThreadIndicatorSettings>(ThreadKind.Main);

			_privateCancellationToken = cancellationTokenFactory.Create();

			_chartMessageDispatcher = chartMessageDispatcher;
			_buildConfiguration = buildConfiguration;
			// Option changes made on the UI thread arrive through this subscription.
			_chartMessageDispatcher.Subscribe<ChartSettingsUpdatedMessage>(OnChartSettingsUpdatedMessage);
		}

		public ChartOption Options
		{
			get
			{
				// Worked example: if the stored options hold Targets and one other flag and
				// ShowTradingCentral is off, the Targets bit is cleared and only the other flag is
				// returned. The stored value itself keeps Targets.
				var resultOptions = _chartSettingsPersistenceService.Options;
				if (!_buildConfiguration.ShowTradingCentral)
				{
					resultOptions &= ~ChartOption.Targets;
				}

				return resultOptions;
			}
		}

		public void AddIndicator(IndicatorMetadata metadata)
		{
			// A fresh guid string identifies this instance in all later update, remove and message
			// calls.
			var instanceGuid = _guidService.CreateNewGuidString();
			IndicatorSettingsMemento settings = _defaultIndicatorSettingsMementoFactory.Create(instanceGuid, metadata);
			// The memento is persisted first, and the in-memory entry and the message below are
			// both built from it, so all three agree on id, defaults and line styles.
			_chartSettingsPersistenceService.Indicators.Add(settings);

			var id = settings.InstanceId;
			var parameterValues = settings.Parameters.Values;
			var indicatorLineSettings = settings.LineStyles.Select(line => line.ToIndicatorLineStyle()).ToList();

			var indicatorData = settings.ToIndicatorData();
			AddIndicator(metadata, id, parameterValues, indicatorLineSettings);
			_chartMessageDispatcher.Publish(new IndicatorAddedMessage(metadata, indicatorData));
		}

		public ChartPlotType PlotType
		{
			get { return _chartSettingsPersistenceService.ChartPlotType; }
		}

		public IRepositoryItems<IMainThreadIndicatorSettings> Indicators
		{
			get { return _indicators; }
		}

		public event Action OptionsChanged;

		public void Remove(string instanceId)
		{
			// Removal runs in this order: main-thread collection, then persisted list, then UI
			// thread. An id missing from the persisted list is skipped there and is still
			// published.
			RemoveFromInternalCollection(instanceId);
			TryToRemoveIndicatorFromMemento(instanceId);
			_chartMessageDispatcher.Publish(new IndicatorRemovedMessage(instanceId));
		}

		public void UpdateParameterValue(string indicatorInstanceId, string parameterName, object parameterValue)
		{
			// Single throws unless exactly one persisted indicator has this id.
			IndicatorSettingsMemento indicatorSettingsMemento = _chartSettingsPersistenceService.Indicators.Single(i => i.InstanceId == indicatorInstanceId);
			// The new value goes into a copy that then replaces the dictionary, so the earlier
			// dictionary object is left untouched. The main-thread entry is updated only if it
			// exists.
			var parameterValues = indicatorSettingsMemento.Parameters.Values.CopyDictionary();
			parameterValues[parameterName] = parameterValue;

			indicatorSettingsMemento.Parameters.Values = parameterValues;
			var mainThreadIndicator = FindIndicatorSettingsById(indicatorInstanceId);
			mainThreadIndicator?.UpdateParameterValues(parameterValues);

			var message = new ParameterValuesChangedMessage(indicatorInstanceId, parameterValues);
			_chartMessageDispatcher.Publish(message);
		}

		public void UpdateLineColor(string indicatorInstanceId, string lineType, Color color)
		{
			// Every line of the indicator is copied, and only the line whose type matches gets the
			// new color; UpdateLineDash and UpdateLineWidth below follow the same pattern.
			UpdateLine(indicatorInstanceId, lineType, (LineStyleMemento memento) => lineType != memento.Type ? _lineStyleMementoFactory.Copy(memento) : _lineStyleMementoFactory.CopyWithNewColor(memento, color));
		}

		public void UpdateLineDash(string indicatorInstanceId, string lineType, int lineDash)
		{
			UpdateLine(indicatorInstanceId, lineType, (LineStyleMemento memento) => lineType != memento.Type ? _lineStyleMementoFactory.Copy(memento) : _lineStyleMementoFactory.CopyWithNewLineDash(memento, lineDash));
		}

		public void UpdateLineWidth(string indicatorInstanceId, string lineType, int lineWidth)
		{
			UpdateLine(indicatorInstanceId, lineType, (LineStyleMemento memento) => lineType != memento.Type ? _lineStyleMementoFactory.Copy(memento) : _lineStyleMementoFactory.CopyWithNewLineWidth(memento, lineWidth));
		}

		private void OnPersistenceServiceIndicatorsUpdated()
		{
			// Runs when the persisted user settings are replaced. The main-thread collection is
			// emptied and refilled from the new list, and the same data goes to the UI thread so
			// both sides reload together.
			_indicators.Clear();
			var indicatorsData = GetIndicatorsData();
			AddIndicators(indicatorsData);

			var message = new IndicatorsReloadMessage(indicatorsData);
			_chartMessageDispatcher.Publish(message);
		}

		private void RemoveFromInternalCollection(string instanceId)
		{
			_indicators.Remove(_indicators.SingleOrDefault(i => i.InstanceId == instanceId));
		}

		private void TryToRemoveIndicatorFromMemento(string instanceId)
		{
			IndicatorSettingsMemento settings = _chartSettingsPersistenceService.Indicators.SingleOrDefault(i => i.InstanceId == instanceId);
			if (settings != null)
			{
				_chartSettingsPersistenceService.Indicators.Remove(settings);
			}
		}

		private void UpdateLine(string indicatorInstanceId, string lineType, Func<LineStyleMemento, LineStyleMemento> updateMemento)
		{
			// Worked example: with lines of types A and B and lineType B, the callback returns an
			// unchanged copy of A and an edited copy of B, and the new list replaces the old one.
			// Single then requires exactly one line of type B, or it throws.
			IndicatorSettingsMemento indicatorSettingsMemento = _chartSettingsPersistenceService.Indicators.Single(i => i.InstanceId == indicatorInstanceId);

			indicatorSettingsMemento.LineStyles = indicatorSettingsMemento.LineStyles.Select(updateMemento).ToList();
			IndicatorLineStyle indicatorLineStyle = indicatorSettingsMemento.LineStyles.Single(ls => ls.Type == lineType).ToIndicatorLineStyle();
			// Only the changed line style is sent to the main-thread entry and published, not the
			// full list.
			FindIndicatorSettingsById(indicatorInstanceId).UpdateStyle(indicatorLineStyle);

			var message = new LineStylesChangedMessage(indicatorInstanceId, indicatorLineStyle);
			_chartMessageDispatcher.Publish(message);
		}

		private void AddIndicator(IIndicatorMetadata metadata, string instanceId,
			Dictionary<string, object> parameterValues, IReadOnlyList<IndicatorLineStyle> indicatorLineSettings)
		{
			var mainThreadIndicatorSettings = new MainThreadIndicatorSettings(metadata, instanceId, parameterValues, indicatorLineSettings);
			_indicators.Add(mainThreadIndicatorSettings);
		}

		/// <summary>
		/// Sent when the UI-thread service, already subscribed, asks for it (see the accessor below),
		/// not on construction: the full-screen chart's sheets create this service before that. Not
		/// awaited, so initialization finishes later, once the indicator registry is ready.
		/// </summary>
		internal async void SendInitializeMessage()
		{
			// The registry must be ready before AddIndicators below looks up metadata in its algo
			// types.
			await _indicatorRegistry.ReadyAsync(_privateCancellationToken.PublicToken);

			var indicatorsData = GetIndicatorsData();
			AddIndicators(indicatorsData);

			// The plot type comes straight from persistence, but the options go through the
			// Options getter, so the Targets mask applies to the initial message too.
			var message = new InitializeSettingsMessage(_chartSettingsPersistenceService.ChartPlotType, Options, indicatorsData);
			_chartMessageDispatcher.Publish(message);
		}

		private void AddIndicators(IEnumerable<IndicatorData> indicators)
		{
			foreach (var indicatorData in indicators)
			{
				// First throws if no registered algo type has the indicator's type id.
				var metadata = (IndicatorMetadata) _indicatorRegistry.AlgoTypes.First(at => at.TypeId.Key == indicatorData.TypeId).Metadata;

				IReadOnlyList<IndicatorLineStyle> indicatorLineSettings = indicatorData.LineStyles;
				// Empty line styles are logged for every persisted indicator and reported to
				// _devFailService, yet the indicator is still added with the empty list.
				if (!indicatorLineSettings.Any())
				{
					foreach (IndicatorSettingsMemento memento in _chartSettingsPersistenceService.Indicators)
					{
						_logger.Info($"indicator: {memento?.TypeId}\nindicator line styles: {memento?.LineStyles?.Count}");
					}

					_devFailService.FailIfNeeded($"CA-2028. MainThreadChartSettingsService.SendInitializeMessage Line styles are empty.");
				}

				AddIndicator(metadata, indicatorData.InstanceId, indicatorData.Values, indicatorLineSettings);
			}
		}

		private IndicatorData[] GetIndicatorsData()
		{
			// Each call builds a new array from the persisted mementos; callers pass that same
			// array to both the collection and the message.
			return _chartSettingsPersistenceService.Indicators.Select(m => m.ToIndicatorData()).ToArray();
		}

		private void OnChartSettingsUpdatedMessage(ChartSettingsUpdatedMessage message)
		{
			// The persisted setter raises its own OptionsUpdated event; OptionsChanged is raised
			// here only when the value really differs.
			if (_chartSettingsPersistenceService.Options != message.ChartOption)
			{
				_chartSettingsPersistenceService.Options = message.ChartOption;
				OptionsChanged.Raise();
			}
		}

		private IMutableIndicatorSettings FindIndicatorSettingsById(string instanceId)
		{
			// Returns null when no entry has the id.
			return _indicators.SingleOrDefault(i => i.InstanceId == instanceId);
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MainThreadChartSettingsService");

		/// <summary>
		/// Drops the IndicatorsUpdated handler and cancels the token before the base class
		/// disposes.
		/// </summary>
		public override void Dispose()
		{
			_chartSettingsPersistenceService.IndicatorsUpdated -= OnPersistenceServiceIndicatorsUpdated;
			_privateCancellationToken.Cancel();
			base.Dispose();
		}
	}

	/// <summary>
	/// Lets UI-thread code get the main-thread service created and initialized without touching it
	/// from the UI thread.
	/// </summary>
	[Export(InstanceKind.Single, "Chart", typeof(IMainThreadChartSettingsServiceFromUIThreadAccessor))]
	public class MainThreadChartSettingsServiceFromUIThreadAccessor : IMainThreadChartSettingsServiceFromUIThreadAccessor
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		/// <summary>
		/// Lazy defers construction until ForceServiceCreation reads Value on the main thread.
		/// </summary>
		private readonly Lazy<IMainThreadChartSettingsService> _lazyMainThreadService;

		public MainThreadChartSettingsServiceFromUIThreadAccessor(IMainThreadDispatcher mainThreadDispatcher, Lazy<IMainThreadChartSettingsService> lazyMainThreadService)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
			_lazyMainThreadService = lazyMainThreadService;
		}

		/// <summary>
		/// This queues creation and returns at once; the service constructor and its subscriptions
		/// then run on the main thread, and the service (new or made earlier) sends its initial
		/// settings to the caller's subscriptions.
		/// </summary>
		public void CreateInMainThreadIfNotCreated()
		{
			_mainThreadDispatcher.ExecuteAsync(
				ForceServiceCreation,
				DispatcherPriority.High,
				CancellationToken.None);
		}

		/// <summary>
		/// The cast to the concrete type reaches the internal SendInitializeMessage. Every call
		/// sends the initialize message again, whether or not the service was just built.
		/// </summary>
		private void ForceServiceCreation()
		{
			((MainThreadChartSettingsService)_lazyMainThreadService.Value).SendInitializeMessage();
		}
	}
}
