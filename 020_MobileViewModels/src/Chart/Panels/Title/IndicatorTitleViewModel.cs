/*
 * Title view model for one indicator on a panel: a short name plus formatted parameter values, and
 * one value view model per indicator line. The value view models are built once in the constructor
 * and the line set is not read again. The title is recomputed whenever the indicator's parameter
 * values report an update. Dispose drops that subscription and disposes the value view models.
 */
using System;
using System.Linq;
using Common.Domain.DataSeries;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.IndicatorList;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public class IndicatorTitleViewModel : ViewModel, IIndicatorTitleViewModel
    {
        private readonly IIndicatorValueUIThreadViewModelFactory _indicatorValueUIThreadViewModelFactory;
        private readonly IPanelContext _panelContext;
        private readonly IParametersFormatter _parametersFormatter;
        private readonly IUIThreadIndicatorInstance _uiThreadIndicatorInstance;
        private string? _title;

        public IndicatorTitleViewModel(
            IPanelContext panelContext,
            IUIThreadIndicatorInstance uiThreadIndicatorInstance,
            IParametersFormatter parametersFormatter,
            IIndicatorValueUIThreadViewModelFactory indicatorValueUIThreadViewModelFactory)
        {
            _panelContext = panelContext;
            _uiThreadIndicatorInstance = uiThreadIndicatorInstance;
            _parametersFormatter = parametersFormatter;
            _indicatorValueUIThreadViewModelFactory = indicatorValueUIThreadViewModelFactory;
            // Each line is paired with its data series by line type, and Single throws if no
            // series or more than one series has that type. Each created view model must also be
            // an IPanelValueViewModel, or the cast fails while ToArray runs.
            Values = _uiThreadIndicatorInstance.Lines
                .Select(CreateValueViewModel)
                .Cast<IPanelValueViewModel>()
                .ToArray();
            ColorsViewModel = panelContext.ChartContext.ColorsViewModel;
            _uiThreadIndicatorInstance.ParameterValues.Updated += OnParameterValuesChanged;
            UpdateTitle();
        }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public string Title
        {
            // The field is null only before the first UpdateTitle, and the getter then returns an
            // empty string rather than null.
            get => _title ?? string.Empty;
            private set
            {
                if (_title == value)
                {
                    return;
                }

                _title = value;
                RaisePropertyChanged();
            }
        }

        public IPanelValueViewModel[] Values { get; }

        private void OnParameterValuesChanged()
        {
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            Title = CalculateShortTitle();
        }

        /// <summary>
        /// The settings must implement IIndicatorSettings for the cast to succeed. Example:
        /// ShortName "MA" with parameters formatted as "14" gives "MA 14"; the space is added even
        /// when the formatted parameters are empty.
        /// </summary>
        private string CalculateShortTitle()
        {
            var indicatorName = ((IIndicatorSettings)_uiThreadIndicatorInstance.Settings).Metadata.ShortName;
            var parametersString = _parametersFormatter.FormatShort(_uiThreadIndicatorInstance.ParameterValues);

            return indicatorName + " " + parametersString;
        }

        private IIndicatorValueUIThreadViewModel CreateValueViewModel(UIThreadLine uiThreadLine)
        {
            var dataSeries = _uiThreadIndicatorInstance.DataSeries.Single(s => s.LineType == uiThreadLine.Type);
            return _indicatorValueUIThreadViewModelFactory.Create(uiThreadLine, dataSeries, _panelContext);
        }

        public void Dispose()
        {
            _uiThreadIndicatorInstance.ParameterValues.Updated -= OnParameterValuesChanged;
            Values.DisposeAllDisposable();
        }
    }
}
