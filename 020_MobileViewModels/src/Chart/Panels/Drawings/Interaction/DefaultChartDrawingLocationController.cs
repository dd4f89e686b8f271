/*
 * Keeps every drawing in a shared collection at a default location once the interaction strategy
 * allows it. The same check runs on every collection change, whenever the strategy raises
 * CanSetDefaultLocationChanged, and once during construction so drawings already present are
 * handled. Dispose detaches both handlers.
 */
using System.Collections.Specialized;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
    public class DefaultChartDrawingLocationController : IDefaultChartDrawingLocationController
    {
        private readonly UIThreadCollection<IChartDrawingViewModel> _chartDrawings;
        private readonly IUniversalDrawingInteractionStrategy _universalDrawingInteractionStrategy;

        public DefaultChartDrawingLocationController(
            UIThreadCollection<IChartDrawingViewModel> chartDrawings,
            IUniversalDrawingInteractionStrategy universalDrawingInteractionStrategy)
        {
            _chartDrawings = chartDrawings;
            _universalDrawingInteractionStrategy = universalDrawingInteractionStrategy;
            _chartDrawings.CollectionChanged += ViewModelsOnCollectionChanged;
            _universalDrawingInteractionStrategy.CanSetDefaultLocationChanged += TryToSetDefaultLocations;
            // Runs once now, because drawings added before these subscriptions raise no event.
            TryToSetDefaultLocations();
        }

        private void TryToSetDefaultLocations()
        {
            // The base strategy returns false while the grid area has zero width or height, so
            // nothing is placed until a later event retries.
            if (!_universalDrawingInteractionStrategy.CanSetDefaultLocation())
            {
                return;
            }
            
            foreach (var chartDrawingViewModel in _chartDrawings)
            {
                if (_universalDrawingInteractionStrategy.NeedSetDefaultLocation(chartDrawingViewModel))
                {
                    _universalDrawingInteractionStrategy.SetDefaultLocation(chartDrawingViewModel);
                }
            }
        }

        private void ViewModelsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            TryToSetDefaultLocations();
        }

        /// <summary>
        /// Unsubscribing stops the collection and the strategy from calling back into this
        /// controller after disposal.
        /// </summary>
        public void Dispose()
        {
            _chartDrawings.CollectionChanged -= ViewModelsOnCollectionChanged;
            _universalDrawingInteractionStrategy.CanSetDefaultLocationChanged -= TryToSetDefaultLocations;
        }
    }
}
