/*
 * Keeps the set of panels for one chart. The main panel is created at once, and indicator panels
 * follow the chart settings' indicator list. Indicators are first added in a single pass once the
 * data source reports ready; after that, settings events add or remove them one change at a time.
 * Overlay indicators go to the main panel, and the rest get their own panel, but only on a
 * full-screen chart. Position requests from each panel are forwarded outward, and a scale-to-fit
 * in any panel makes every panel rescale.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels
{
    public class PanelsCollectionViewModel : IPanelsCollectionViewModel
    {
        private readonly IChartContext _chartContext;
        private readonly IUIThreadChartSettingsService _chartSettingsService;
        private readonly IIndicatorPanelViewModelFactory _indicatorPanelViewModelFactory;
        private readonly IMobileUIThreadChartDataSource _uiThreadChartDataSource;

        /// <summary>
        /// Holds the main panel first, then indicator panels in creation order. Unlike
        /// IndicatorPanels it includes the main panel, so removal, rescaling and disposal walk this
        /// list.
        /// </summary>
        private readonly List<IPanelViewModel> _allPanels = new List<IPanelViewModel>();
    
        private readonly ChartSize _chartSize;
        /// <summary>
        /// Set once the first full pass over the settings has run and never cleared; until then,
        /// settings-added events are ignored.
        /// </summary>
        private bool _indicatorsSetup;
        /// <summary>
        /// Re-entrancy flag for PanelOnScaledToFit.
        /// </summary>
        private bool _scalingAreaPanels;

        public PanelsCollectionViewModel([NotNull] IChartContext chartContext,
                                         [NotNull] IMainPanelViewModelFactory mainPanelViewModelFactory,
                                         [NotNull] IIndicatorPanelViewModelFactory indicatorPanelViewModelFactory,
                                         [NotNull] IUIThreadChartSettingsService chartSettingsService)
        {
            _chartContext = chartContext;
            // Captured once, so later indicator additions are judged against this value.
            _chartSize = _chartContext.ChartSize;
            _indicatorPanelViewModelFactory = indicatorPanelViewModelFactory;
            _uiThreadChartDataSource = _chartContext.UIThreadChartDataSource;
            _chartSettingsService = chartSettingsService;

            MainPanelViewModel = mainPanelViewModelFactory.Create(_chartContext);
            SubscribeToPanelEvents(MainPanelViewModel);
            _allPanels.Add(MainPanelViewModel);

            _chartSettingsService.Indicators.ItemsAdded += AddIndicatorsIfNeeded;
            _chartSettingsService.Indicators.ItemsRemoved += OnIndicatorsRemovedFromSettings;
            IndicatorPanels = new ObservableCollectionWithAsserts<IIndicatorPanelViewModel>();
            // Runs before the IsReadyChanged subscription, so a data source that is already ready
            // is handled here, and a later ready signal still triggers the single pass.
            SetupIndicatorsIfNeeded();
            _uiThreadChartDataSource.IsReadyChanged += SetupIndicatorsIfNeeded;
        }

        public IEnumerable<IPanelViewModel> AllPanels => _allPanels;

        public ObservableCollectionWithAsserts<IIndicatorPanelViewModel> IndicatorPanels { get; }

        public event Action<ChartXCoordinateChangeArgs> PositionChangeRequested;

        public IMainPanelViewModel MainPanelViewModel { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void SetupIndicatorsIfNeeded()
        {
            if (!_uiThreadChartDataSource.IsReady || _indicatorsSetup)
            {
                return;
            }

            _indicatorsSetup = true;
            // Sends the whole current list down the same path as later additions; the flag is set
            // first so AddIndicatorsIfNeeded does not return early.
            AddIndicatorsIfNeeded(_chartSettingsService.Indicators);
        }

        private void SubscribeToPanelEvents(IPanelViewModel panelViewModel)
        {
            panelViewModel.PositionChangeRequested += PanelOnPositionChangeRequested;
            panelViewModel.ScaledToFit += PanelOnScaledToFit;
        }

        private void PanelOnPositionChangeRequested(ChartXCoordinateChangeArgs args)
        {
            PositionChangeRequested.Raise(args);
        }

        private void OnIndicatorsRemovedFromSettings(IEnumerable<UIThreadIndicatorSettings> removedItems)
        {
            ThreadAssert.IsUI();
            foreach (var indicatorSettings in removedItems)
            {
                // Iterates a copy because matching panels are removed from _allPanels inside the
                // loop, which would break a live List enumeration. Every panel is asked, so a
                // setting held by several panels is removed from each; the main panel is never
                // removed or disposed here.
                foreach (var panelViewModel in _allPanels.ToArray())
                {
                    var result = panelViewModel.TryToRemoveIndicator(indicatorSettings);
                    if (result)
                    {
                        // Any indicator panel that reports the removal is unsubscribed, dropped
                        // from both lists and disposed, whatever else it held.
                        if (panelViewModel is IIndicatorPanelViewModel indicatorPanelViewModel)
                        {
                            UnsubscribeFromPanelEvents(indicatorPanelViewModel);
                            IndicatorPanels.Remove(indicatorPanelViewModel);
                            indicatorPanelViewModel.Dispose();
                            _allPanels.Remove(indicatorPanelViewModel);
                        }
                    }
                }
            }
        }

        private void AddIndicatorsIfNeeded(IEnumerable<UIThreadIndicatorSettings> uiThreadIndicatorSettings)
        {
            // Settings added before the data source is ready (the saved ones, which come after the
            // chart is built) are added by SetupIndicatorsIfNeeded with the rest, not twice.
            if (!_indicatorsSetup)
            {
                return;
            }

            foreach (var indicatorSettings in uiThreadIndicatorSettings)
            {
                AddIndicatorIfNeeded(indicatorSettings);
            }
        }

        private void AddIndicatorIfNeeded(UIThreadIndicatorSettings indicatorSettings)
        {
            ThreadAssert.IsUI();
            if (indicatorSettings.Metadata.IsOverlay)
            {
                MainPanelViewModel.AddIndicator(indicatorSettings);
            }
            else
            {
                // A non-overlay indicator on a chart that is not full-screen is skipped silently:
                // no panel is created and nothing is recorded.
                if (_chartSize != ChartSize.FullScreen)
                {
                    return;
                }

                // Creates a new panel for each non-overlay indicator. It is subscribed and listed
                // before the indicator is added, so events it raises while adding already reach
                // this collection.
                var indicatorPanelViewModel = _indicatorPanelViewModelFactory.Create(_chartContext, _chartSettingsService);
                SubscribeToPanelEvents(indicatorPanelViewModel);
                IndicatorPanels.Add(indicatorPanelViewModel);
                _allPanels.Add(indicatorPanelViewModel);
                indicatorPanelViewModel.AddIndicator(indicatorSettings);
            }
        }

        private void UnsubscribeFromPanelEvents(IPanelViewModel panelViewModel)
        {
            panelViewModel.PositionChangeRequested -= PanelOnPositionChangeRequested;
            panelViewModel.ScaledToFit -= PanelOnScaledToFit;
        }

        private void PanelOnScaledToFit()
        {
            if (_scalingAreaPanels)
            {
                return; //Защита от рекурсии
            }

            _scalingAreaPanels = true;
            // A rescale here can raise ScaledToFit again, even from the panel that started it; the
            // flag makes those nested calls return, so each panel is asked once per round.
            foreach (var panelViewModel in _allPanels)
            {
                panelViewModel.ScaleToFitIfNeeded();
            }

            _scalingAreaPanels = false;
        }
        public void Dispose()
        {
            _chartSettingsService.Indicators.ItemsAdded -= AddIndicatorsIfNeeded;
            _chartSettingsService.Indicators.ItemsRemoved -= OnIndicatorsRemovedFromSettings;
            _uiThreadChartDataSource.IsReadyChanged -= SetupIndicatorsIfNeeded;

            // Disposes the main panel too, since it is in _allPanels; the lists themselves are
            // left as they are.
            foreach (var panelViewModel in _allPanels)
            {
                UnsubscribeFromPanelEvents(panelViewModel);
                panelViewModel.Dispose();
            }
        }
    }
}
