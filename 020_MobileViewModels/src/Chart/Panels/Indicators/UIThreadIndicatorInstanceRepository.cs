/*
 * Holds the indicator instances of one chart on the UI thread. AddIndicator creates an instance
 * through the factory, adds it to the observable collection and to the chart's per-chart storage,
 * and forwards the AllValuesChanged event of each of its data series as IndicatorAllValuesChanged.
 * TryToRemoveIndicator reverses those steps for the instance whose settings match and disposes it.
 * Dispose detaches from every instance and disposes them all.
 */
using System;
using System.Linq;
using Common.Domain.DataSeries;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IUIThreadIndicatorInstanceRepository))]
    public class UIThreadIndicatorInstanceRepository : IUIThreadIndicatorInstanceRepository
    {
        private readonly IChartContext _chartContext;
        private readonly IUIIndicatorInstanceFactory _uiIndicatorInstanceFactory;

        /// <summary>
        /// Its ItemsAdded and ItemsRemoved events are what listeners such as the Ichimoku clouds
        /// view model react to.
        /// </summary>
        private readonly RepositoryItemsCollection<IUIThreadIndicatorInstance> _instances;
        private readonly IUIThreadIndicatorInstancePerChartStorage _indicatorInstancePerChartStorage;

        public UIThreadIndicatorInstanceRepository(IChartContext chartContext, IUIIndicatorInstanceFactory uiIndicatorInstanceFactory)
        {
            _chartContext = chartContext;
            _indicatorInstancePerChartStorage = _chartContext.UIThreadIndicatorInstancePerChartStorage;
            _uiIndicatorInstanceFactory = uiIndicatorInstanceFactory;

            _instances = new RepositoryItemsCollection<IUIThreadIndicatorInstance>(ThreadKind.UI);
        }

        public IRepositoryItems<IUIThreadIndicatorInstance> Instances => _instances;

        public void AddIndicator(UIThreadIndicatorSettings settings)
        {
            ThreadAssert.IsUI();

            var uiIndicatorInstance = _uiIndicatorInstanceFactory.Create(settings, _chartContext);
            // The instance goes into the collection and the chart storage before its data series
            // are subscribed.
            _instances.Add(uiIndicatorInstance);
            _indicatorInstancePerChartStorage.Add(uiIndicatorInstance);
            // This works because an instance builds its DataSeries array once in its constructor,
            // so the same series objects are later unsubscribed.
            SubscribeToIndicatorInstance(uiIndicatorInstance);
        }

        public bool TryToRemoveIndicator(UIThreadIndicatorSettings settings)
        {
            ThreadAssert.IsUI();

            // Settings are compared with ==, and the first match wins, so settings added twice
            // need two calls to remove both instances.
            var uiThreadIndicatorInstance = _instances.FirstOrDefault(s => s.Settings == settings);
            if (uiThreadIndicatorInstance == null)
            {
                // Nothing is changed when no instance has these settings.
                return false;
            }

            _instances.Remove(uiThreadIndicatorInstance);
            _indicatorInstancePerChartStorage.Remove(uiThreadIndicatorInstance);
            // Handlers are unsubscribed, then the removed instance is disposed.
            UnsubscribeFromIndicatorInstance(uiThreadIndicatorInstance);
            (uiThreadIndicatorInstance as IDisposable)?.Dispose();
            return true;
        }

        /// <summary>
        /// Raised for a change in any series of any instance, with no argument saying which one.
        /// </summary>
        public event Action IndicatorAllValuesChanged;

        private void SubscribeToIndicatorInstance(IUIThreadIndicatorInstance uiIndicatorInstance)
        {
            foreach (var dataSeries in uiIndicatorInstance.DataSeries)
            {
                dataSeries.AllValuesChanged += OnAllValuesChanged;
            }
        }

        private void UnsubscribeFromIndicatorInstance(IUIThreadIndicatorInstance uiIndicatorInstance)
        {
            foreach (var dataSeries in uiIndicatorInstance.DataSeries)
            {
                dataSeries.AllValuesChanged -= OnAllValuesChanged;
            }
        }

        /// <summary>
        /// The series argument is ignored; all series of all instances feed this one event.
        /// </summary>
        private void OnAllValuesChanged(WritableDataSeries<double> obj)
        {
            IndicatorAllValuesChanged.Raise();
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            // Handlers are detached from every instance before the instances are disposed, in the
            // same order as TryToRemoveIndicator.
            foreach (var instance in Instances)
            {
                UnsubscribeFromIndicatorInstance(instance);
            }

            _instances.DisposeAll();
        }
    }
}
