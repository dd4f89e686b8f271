/*
 * Keeps an observable list of line view models, one for each data series of each indicator
 * instance in a UI-thread repository. The constructor attaches handlers for added and removed
 * instances and then builds lines for the instances already present. Added instances go through
 * the same AddLines path. A removed instance drops every line whose data series belongs to it.
 * Each line pairs a data series with the line found by its line type and the instance's settings
 * metadata, and all lines share this collection's panel context. Dispose detaches both handlers
 * but leaves the list as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.DataSeries;
using Common.Domain.Repositories.Collections;
using JetBrains.Annotations;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Extensions;
using Mobile.AlgoModel.Indicators;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IIndicatorLineCollectionViewModel))]
    public class IndicatorLineCollectionViewModel : IIndicatorLineCollectionViewModel
    {
        private readonly IUIThreadIndicatorInstanceRepository _indicatorInstanceRepository;

        private readonly IIndicatorLineViewModelFactory _indicatorLineViewModelFactory;

        [NotNull]
        private readonly IPanelContext _panelContext;

        public IndicatorLineCollectionViewModel([NotNull] IUIThreadIndicatorInstanceRepository indicatorInstanceRepository,
            [NotNull] IPanelContext panelContext,
            [NotNull] IIndicatorLineViewModelFactory indicatorLineViewModelFactory)
        {
            _indicatorInstanceRepository = indicatorInstanceRepository;
            _panelContext = panelContext;
            _indicatorLineViewModelFactory = indicatorLineViewModelFactory;

            IndicatorLines = new ObservableCollectionWithAsserts<IIndicatorLineViewModel>();

            // The handlers are attached before the initial fill. Dispose detaches them; until then
            // the repository's events keep a reference to this view model.
            _indicatorInstanceRepository.Instances.ItemsAdded += OnIndicatorInstancesAdded;
            _indicatorInstanceRepository.Instances.ItemsRemoved += OnIndicatorInstancesRemoved;

            AddLines(_indicatorInstanceRepository.Instances);
        }

        [NotNull]
        public ObservableCollectionWithAsserts<IIndicatorLineViewModel> IndicatorLines { get; }

        private void OnIndicatorInstancesRemoved(IEnumerable<IUIThreadIndicatorInstance> removedInstances)
        {
            foreach (IUIThreadIndicatorInstance removedInstance in removedInstances)
            {
                // Lines are matched by whether their data series is one of the removed instance's
                // series, so an instance with three series removes three lines. ToArray takes the
                // matches before RemoveRange changes the collection.
                var indicatorLinesForRemove = IndicatorLines
                    .Where(l => removedInstance.DataSeries.Contains(l.DataSeries)).ToArray();

                IndicatorLines.RemoveRange(indicatorLinesForRemove);
            }
        }

        private void OnIndicatorInstancesAdded(IEnumerable<IUIThreadIndicatorInstance> addedInstances)
        {
            AddLines(addedInstances);
        }

        private void AddLines(IEnumerable<IUIThreadIndicatorInstance> uiIndicatorInstances)
        {
            // ToArray runs the lazy CreateLineViewModels iterator for every instance, so the
            // factory is called once per series and the lines are added in one AddRange.
            var addedIndicatorLineViewModels = uiIndicatorInstances.SelectMany(CreateLineViewModels).ToArray();

            IndicatorLines.AddRange(addedIndicatorLineViewModels);
        }

        private IEnumerable<IIndicatorLineViewModel> CreateLineViewModels(IUIThreadIndicatorInstance uiIndicatorInstance)
        {
            foreach (IndicatorDataSeries indicatorDataSeries in uiIndicatorInstance.DataSeries)
            {
                // The line is resolved from the instance's lines by the series' line type, using
                // the metadata of the instance's settings.
                var uiLine = uiIndicatorInstance.Lines.GetLineByLineType(indicatorDataSeries.LineType, uiIndicatorInstance.Settings.Metadata);
                yield return _indicatorLineViewModelFactory.Create(indicatorDataSeries, uiLine, _panelContext);
            }
        }

        public void Dispose()
        {
            _indicatorInstanceRepository.Instances.ItemsAdded -= OnIndicatorInstancesAdded;
            _indicatorInstanceRepository.Instances.ItemsRemoved -= OnIndicatorInstancesRemoved;
        }
    }
}
