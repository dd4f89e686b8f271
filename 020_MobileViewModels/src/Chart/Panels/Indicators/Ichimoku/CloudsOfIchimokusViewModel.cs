/*
 * Keeps an observable collection of Ichimoku cloud view models in step with the Ichimoku indicator
 * instances in the chart's indicator repository. The constructor subscribes to the repository's
 * ItemsAdded and ItemsRemoved events and then builds clouds for the instances already present.
 * Every added instance whose metadata type name matches the Ichimoku Kinko Hyo indicator gets one
 * cloud built from its Senkou Span A and Senkou Span B lines. On removal, clouds whose indicator
 * instance id matches a removed Ichimoku instance are taken out of the collection and disposed.
 * Dispose detaches both handlers and disposes the clouds that are still held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories.Collections;
using Common.Indicators;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel;
using Mobile.AlgoModel.Extensions;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(ICloudsOfIchimokusViewModel))]
    public class CloudsOfIchimokusViewModel : ICloudsOfIchimokusViewModel
    {
        private readonly IIchimokuCloudsViewModelFactory _ichimokuCloudsViewModelFactory;
        private readonly IUIThreadIndicatorInstanceRepository _indicatorInstanceRepository;
        private readonly IIndicatorLineViewModelFactory _indicatorLineViewModelFactory;
        private readonly IPanelContext _panelContext;

        public CloudsOfIchimokusViewModel(IUIThreadIndicatorInstanceRepository indicatorInstanceRepository, IPanelContext panelContext, IIndicatorLineViewModelFactory indicatorLineViewModelFactory,
                                          IIchimokuCloudsViewModelFactory ichimokuCloudsViewModelFactory)
        {
            _indicatorInstanceRepository = indicatorInstanceRepository;
            _panelContext = panelContext;
            _indicatorLineViewModelFactory = indicatorLineViewModelFactory;
            _ichimokuCloudsViewModelFactory = ichimokuCloudsViewModelFactory;

            Collection = new ObservableCollectionWithAsserts<IIchimokuCloudsViewModel>();

            _indicatorInstanceRepository.Instances.ItemsAdded += OnIndicatorInstancesAdded;
            _indicatorInstanceRepository.Instances.ItemsRemoved += OnIndicatorInstancesRemoved;

            // Picks up instances that were already in the repository before the handlers were
            // attached.
            AddClouds(_indicatorInstanceRepository.Instances);
        }

        public ObservableCollectionWithAsserts<IIchimokuCloudsViewModel> Collection { get; }

        private void OnIndicatorInstancesAdded(IEnumerable<IUIThreadIndicatorInstance> addedInstances)
        {
            AddClouds(addedInstances);
        }

        private void AddClouds(IEnumerable<IUIThreadIndicatorInstance> uiIndicatorInstances)
        {
            // ToArray runs the lazy Select once, so each view model is created only one time; when
            // no instance is an Ichimoku indicator, AddRange receives an empty array.
            var cloudsOfIchimokus = GetIchimokuIndicators(uiIndicatorInstances).Select(CreateIchimokuCloudsViewModel).ToArray();
            Collection.AddRange(cloudsOfIchimokus);
        }

        private void OnIndicatorInstancesRemoved(IEnumerable<IUIThreadIndicatorInstance> removedInstances)
        {
            RemoveClouds(removedInstances);
        }

        private void RemoveClouds(IEnumerable<IUIThreadIndicatorInstance> removedInstances)
        {
            foreach (var indicator in GetIchimokuIndicators(removedInstances))
            {
                // Clouds are matched by instance id, not by reference, and every cloud with that
                // id is removed; ToArray takes a snapshot because RemoveRange changes Collection,
                // which is being filtered.
                var cloudsOfIchimoku = Collection.Where(l => indicator.Settings.InstanceId == l.IndicatorInstanceId).ToArray();
                Collection.RemoveRange(cloudsOfIchimoku);

                // The clouds are disposed only after they have left the collection.
                cloudsOfIchimoku.DisposeAll();
            }
        }

        private static IEnumerable<IUIThreadIndicatorInstance> GetIchimokuIndicators(IEnumerable<IUIThreadIndicatorInstance> uiIndicatorInstances)
        {
            // Compares the type name string stored in the metadata with the full CLR name of
            // IchimokuKinkoHyoIndicator; instances of every other indicator are filtered out.
            return uiIndicatorInstances.Where(instance => instance.Settings.Metadata.TypeFullName == typeof(IchimokuKinkoHyoIndicator).FullName);
        }

        private IIchimokuCloudsViewModel CreateIchimokuCloudsViewModel(IUIThreadIndicatorInstance uiIndicatorInstance)
        {
            // Captures the instance being converted; First throws if the instance has no data
            // series with the requested line type, so creating a cloud fails when either span
            // series is missing.
            IIndicatorLineViewModel CreateLineViewModel(string lineType)
            {
                var uiThreadDataSeries = uiIndicatorInstance.DataSeries.First(series => series.LineType == lineType);
                var uiThreadLine = uiIndicatorInstance.Lines.GetLineByLineType(lineType, uiIndicatorInstance.Settings.Metadata);
                return _indicatorLineViewModelFactory.Create(uiThreadDataSeries, uiThreadLine, _panelContext);
            }

            var lineViewModelA = CreateLineViewModel("Senkou Span A");
            var lineViewModelB = CreateLineViewModel("Senkou Span B");
            // The cloud carries the instance id that RemoveClouds later uses to find it.
            return _ichimokuCloudsViewModelFactory.Create(uiIndicatorInstance.Settings.InstanceId, lineViewModelA, lineViewModelB);
        }

        public void Dispose()
        {
            _indicatorInstanceRepository.Instances.ItemsAdded -= OnIndicatorInstancesAdded;
            _indicatorInstanceRepository.Instances.ItemsRemoved -= OnIndicatorInstancesRemoved;

            // Disposes the remaining clouds but leaves them in Collection.
            Collection.DisposeAll();
        }
    }
}
