/*
 * Pairs each main-thread indicator data series with the UI-thread series of the same LineType and
 * creates one single-series synchronization service per pair, keeping them until Dispose.
 * Construction and disposal both assert that they run on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.DataSeries;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Chart.Panels.Indicators.DataSeries
{
    public class IndicatorDataSeriesSynchronizationService : IIndicatorDataSeriesSynchronizationService
    {
        private readonly List<ISingleDataSeriesSynchronizationService> _singleDataSeriesSynchronizationServiceCollection =
            new List<ISingleDataSeriesSynchronizationService>();

        public IndicatorDataSeriesSynchronizationService(
            IndicatorDataSeriesSynchronizationServiceParameters parameters,
            ISingleDataSeriesSynchronizationServiceFactory singleDataSeriesSynchronizationServiceFactory)
        {
            ThreadAssert.IsMain();

            var mainThreadDataSeriesCollection = parameters.MainThreadDataSeriesCollection;
            var uiThreadDataSeriesCollection = parameters.UIThreadDataSeriesCollection;

            // One service is created per main-thread series, so an empty main collection yields no
            // services.
            foreach (var mainThreadDataSeries in mainThreadDataSeriesCollection)
            {
                // Single requires exactly one UI series with this LineType and throws
                // InvalidOperationException for none or several. UI series with no main-thread
                // counterpart are left unpaired.
                var uiThreadDataSeries =
                    uiThreadDataSeriesCollection.Single(
                        s => s.LineType == mainThreadDataSeries.LineType);

                var singleDataSeriesSynchronizationService =
                    singleDataSeriesSynchronizationServiceFactory.Create(
                        mainThreadDataSeries,
                        uiThreadDataSeries);

                _singleDataSeriesSynchronizationServiceCollection.Add(singleDataSeriesSynchronizationService);
            }
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            // Disposes every single-series service created in the constructor.
            _singleDataSeriesSynchronizationServiceCollection.DisposeAll();
        }
    }
}
