/*
 * Keeps a UI-thread copy of the chart's indicator settings, fed only by messages from the chart
 * message dispatcher. The constructor subscribes to six message types and asks the accessor to
 * create the main-thread settings service if it does not exist yet. An initialize message fills
 * the collection and marks the service ready; add, remove and reload messages change the set of
 * indicators, and parameter and line style messages update one indicator found by instance id.
 * Indicators may be read on the UI thread only, which is asserted on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.PluginSystem;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.ChartDispatcher;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread;

namespace Mobile.ViewModels.Chart.Settings
{
	[Export(InstanceKind.Single, "Chart", typeof(IUIThreadChartSettingsService))]
	public class UIThreadChartSettingsService : ReadyStatusProviderBase, IUIThreadChartSettingsService
	{
		private readonly IDevFailService _devFailService;
		private readonly IIndicatorRegistry _indicatorRegistry;

		private readonly IRepositoryItemsCollection<UIThreadIndicatorSettings> _indicators;
		private bool _isInitialized;

		public UIThreadChartSettingsService(
			IDevFailService devFailService,
			IIndicatorRegistry indicatorRegistry,
			IChartMessageDispatcher chartMessageDispatcher,
			IMainThreadChartSettingsServiceFromUIThreadAccessor mainThreadChartSettingsServiceFromUIThreadAccessor) :
			base(ThreadKind.UI)
		{
			// Construction must happen on the UI thread, and the indicator collection is bound to
			// the UI thread as well.
			ThreadAssert.IsUI();
			_devFailService = devFailService;
			_indicatorRegistry = indicatorRegistry;
			_indicators = new RepositoryItemsCollection<UIThreadIndicatorSettings>(ThreadKind.UI);

			chartMessageDispatcher.Subscribe<InitializeSettingsMessage>(OnInitializeSettingsMessage);
			chartMessageDispatcher.Subscribe<ParameterValuesChangedMessage>(OnParameterValuesChangedMessage);
			chartMessageDispatcher.Subscribe<LineStylesChangedMessage>(OnLineStylesChangedMessage);
			chartMessageDispatcher.Subscribe<IndicatorAddedMessage>(OnIndicatorAddedMessage);
			chartMessageDispatcher.Subscribe<IndicatorRemovedMessage>(OnIndicatorRemovedMessage);
			chartMessageDispatcher.Subscribe<IndicatorsReloadMessage>(OnIndicatorsReloadMessage);
			// Because the subscriptions come first, the handlers are already registered when the
			// main-thread service is created.
			mainThreadChartSettingsServiceFromUIThreadAccessor.CreateInMainThreadIfNotCreated();
		}

		public IRepositoryItems<UIThreadIndicatorSettings> Indicators
		{
			get
			{
				ThreadAssert.IsUI();
				return _indicators;
			}
		}

		private void OnIndicatorAddedMessage(IndicatorAddedMessage message)
		{
			var data = message.IndicatorData;
			AddIndicator(message.IndicatorMetadata, data.InstanceId, data.Values, data.LineStyles);
		}

		private void OnParameterValuesChangedMessage(ParameterValuesChangedMessage message)
		{
			// An update for an unknown instance id is dropped silently by the null-conditional
			// call.
			FindIndicatorSettingsById(message.InstanceId)?.UpdateParameterValues(message.Values);
		}

		private void OnLineStylesChangedMessage(LineStylesChangedMessage message)
		{
			FindIndicatorSettingsById(message.InstanceId)?.UpdateStyle(message.IndicatorLineStyle);
		}

		private IMutableIndicatorSettings? FindIndicatorSettingsById(string instanceId)
		{
			// SingleOrDefault returns null when no indicator matches and throws if two share the
			// instance id, so ids must stay unique in the collection.
			return Indicators.SingleOrDefault(i => i.InstanceId == instanceId);
		}

		private void OnInitializeSettingsMessage(InitializeSettingsMessage message)
		{
			InitializeIndicators(message.Indicators);
			// IsReady turns true only after the indicators are in place, even when the message
			// carries none.
			IsReady = true;
		}

		private void OnIndicatorsReloadMessage(IndicatorsReloadMessage message)
		{
			// Unlike initialization, a reload replaces the whole collection and does not skip ids
			// already present; it leaves the initialized flag and IsReady untouched.
			_indicators.Clear();
			AddIndicators(message.Indicators);
		}

		private void AddIndicator(
			IIndicatorMetadata metadata,
			string instanceId,
			Dictionary<string, object> parameterValues,
			IReadOnlyList<IndicatorLineStyle> indicatorLineSettings)
		{
			var indicator = new UIThreadIndicatorSettings(metadata, instanceId, parameterValues, indicatorLineSettings);
			// An indicator with no line styles is reported to the dev fail service but still
			// added.
			if (indicator.LineStyles.Any() == false)
			{
				_devFailService.FailIfNeeded("CA-2028. LineStyles are empty.");
			}
			_indicators.Add(indicator);
		}

		private void OnIndicatorRemovedMessage(IndicatorRemovedMessage message)
		{
			string instanceId = message.InstanceId;
			UIThreadIndicatorSettings? indicator = Indicators.SingleOrDefault(i => i.InstanceId == instanceId);
			if (indicator is not null)
			{
				_indicators.Remove(indicator);
			}
		}

		private void InitializeIndicators(IndicatorData[] indicatorsData)
		{
			if (_isInitialized)
			{
				// A second initialize is reported but not stopped: it goes on to merge any new
				// indicators.
				_devFailService.FailIfNeeded("CTXM-4934 Attempt to initialize indicators twice.");
			}

			_isInitialized = true;
			// If every incoming id is already present there is nothing to add; an empty array also
			// passes this check.
			if (AreInitialized(indicatorsData))
			{
				return;
			}

			// Only ids not yet present are added. Example: existing {a}, message {a, b}:
			// AreInitialized is false because b is missing, and the filter passes b alone.
			AddIndicators(indicatorsData.Where(data => Indicators.All(i => i.InstanceId != data.InstanceId)));
		}

		private void AddIndicators(IEnumerable<IndicatorData> indicatorsData)
		{
			foreach (IndicatorData indicatorData in indicatorsData)
			{
				// First throws if no registered algo type has a matching TypeId key, and the cast
				// requires that type's metadata to be an IndicatorMetadata.
				IndicatorMetadata metadata = (IndicatorMetadata)_indicatorRegistry
					.AlgoTypes.First(at => at.TypeId.Key == indicatorData.TypeId).Metadata;
				AddIndicator(metadata, indicatorData.InstanceId, indicatorData.Values, indicatorData.LineStyles);
			}
		}

		private bool AreInitialized(IEnumerable<IndicatorData> indicatorsData)
		{
			return indicatorsData.All(
				data => Indicators.Select(settings => settings.InstanceId).Contains(data.InstanceId));
		}
	}
}
