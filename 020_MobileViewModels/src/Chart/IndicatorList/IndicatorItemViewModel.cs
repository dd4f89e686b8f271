/*
 * Builds one expandable list entry for a single indicator instance from its settings. The entry
 * holds the indicator name, the parameter editors followed by the line-style editors, a text
 * summary of the current parameter values and a remove command. The constructor subscribes to
 * ParameterValuesUpdated so that the Parameters summary is raised again whenever the values
 * change. Remove asks the chart settings service to drop the instance by its InstanceId. Dispose
 * undoes the subscription and disposes the command and every child editor.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.IndicatorList.Lines;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IIndicatorItemViewModel))]
    public class IndicatorItemViewModel : ExpandableViewModelBase<INamedParameterViewModel>, IIndicatorItemViewModel
    {
        private readonly IDevFailService _devFailService;
        private readonly IMainThreadChartSettingsService _mainThreadChartSettingsService;
        private readonly IMainThreadIndicatorSettings _mainThreadIndicatorSettings;
        private readonly IParametersFormatter _parametersFormatter;

        private bool _disposed;
        private bool _removed;

        public IndicatorItemViewModel(
            IMainThreadIndicatorSettings mainThreadIndicatorSettings,
            IParametersFormatter parametersFormatter,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IParameterViewModelByValueTypeFactory parameterViewModelByValueTypeFactory,
            ILineStyleParametersFactory lineStyleParametersFactory,
            IMainThreadChartSettingsService mainThreadChartSettingsService,
            IDevFailService devFailService)
            : base(mobileRelayCommandFactory)
        {
            _mainThreadIndicatorSettings = mainThreadIndicatorSettings;
            _parametersFormatter = parametersFormatter;
            _mainThreadChartSettingsService = mainThreadChartSettingsService;
            _devFailService = devFailService;

            RemoveCommand = mobileRelayCommandFactory.Create(Remove);

            var metadata = _mainThreadIndicatorSettings.Metadata;
            Name = metadata.Name;

            // Each metadata parameter gets one editor, seeded with its configured value or its
            // default. The factory picks the editor kind from the parameter's value type and
            // throws ArgumentOutOfRangeException for a type it does not handle.
            var parameterViewModels = metadata.Parameters
                .Select(
                    parameter =>
                    {
                        var value = GetParameterValueOrDefault(parameter);
                        return parameterViewModelByValueTypeFactory.Create(_mainThreadIndicatorSettings.InstanceId, parameter, value);
                    })
                .ToArray();

            // SelectMany is used because one line style can produce several editors. All of them
            // are flattened into a single sequence.
            var lineViewModels = _mainThreadIndicatorSettings.LineStyles
                .SelectMany(line => lineStyleParametersFactory.Create(_mainThreadIndicatorSettings.InstanceId, line, metadata))
                .ToArray();

            // Parameter editors come first and line editors after them. ToArray materializes the
            // list once, so Dispose releases the same instances the view shows.
            Items = parameterViewModels.Concat(lineViewModels).ToArray();
            // This subscription keeps the Parameters summary current. Dispose must remove it.
            _mainThreadIndicatorSettings.ParameterValuesUpdated += OnParameterValuesUpdated;
        }

        public override IEnumerable<INamedParameterViewModel> Items { get; }
        /// <summary>
        /// The summary is rebuilt on every read. For example, values 14 and "Close" give "(14,
        /// Close)".
        /// </summary>
        public string Parameters => _parametersFormatter.FormatLong(_mainThreadIndicatorSettings.ParameterValues);
        public string Name { get; }
        public IMobileCommand RemoveCommand { get; }

        /// <summary>
        /// The lookup is keyed by PropertyName, and a configured value wins over the metadata
        /// default. For example, if "Period" is absent from ParameterValues, DefaultValue is used
        /// instead.
        /// </summary>
        private object GetParameterValueOrDefault(ParameterMetadata parameterMetadata)
        {
            var parameterConfigured = _mainThreadIndicatorSettings.ParameterValues.ContainsKey(parameterMetadata.PropertyName);
            return parameterConfigured
                ? _mainThreadIndicatorSettings.ParameterValues[parameterMetadata.PropertyName]
                : parameterMetadata.DefaultValue;
        }

        private void OnParameterValuesUpdated()
        {
            RaisePropertyChanged(nameof(Parameters));
        }

        private void Remove()
        {
            // Repeated taps on the remove command send only one Remove call for this instance.
            if (_removed)
            {
                return;
            }

            _removed = true;
            _mainThreadChartSettingsService.Remove(_mainThreadIndicatorSettings.InstanceId);
        }

        public override void Dispose()
        {
            // A second Dispose is reported through the dev-fail service and returns without
            // releasing anything twice.
            if (_disposed)
            {
                _devFailService.FailIfNeeded("CTXM-9487 Double dispose is prohibited for " + GetType().Name);
                return;
            }

            _disposed = true;
            // The handler is unsubscribed before the children are disposed, so no PropertyChanged
            // is raised while teardown is in progress.
            _mainThreadIndicatorSettings.ParameterValuesUpdated -= OnParameterValuesUpdated;

            RemoveCommand.Dispose();
            Items.DisposeAll();
            base.Dispose();
        }
    }
}
