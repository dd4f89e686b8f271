/*
 * Base for checks on one lazy feature, chosen by FeatureKey. Start subscribes to the monitor's
 * FeatureRequested event and then checks the current report, so features loaded both before and
 * after Start reach ThrowExceptionIfNeeded. Dispose removes the subscription.
 */
using System;
using System.Linq;
using Core.Container.Features.Monitor;
using Mobile.ViewModels.Lazy;

namespace Mobile.Infrastructure.Lazy
{
    public abstract class LazyFeatureAssertServiceBase : IDisposable
    {
        private readonly IMainThreadLazyFeatureMonitor _monitor;
        
        protected readonly string FeatureKey;
        
        protected LazyFeatureAssertServiceBase(string featureKey, IMainThreadLazyFeatureMonitor monitor)
        {
            FeatureKey = featureKey;
            _monitor = monitor;
        }

        public void Start()
        {
            // Subscribing before reading the report leaves no gap in which a request could go
            // unseen.
            _monitor.FeatureRequested += OnFeatureRequested;
            
            var features = _monitor.GetReport();
            // Only the first report item with a matching key is checked; with none, Start ends
            // after subscribing.
            var assertFeature = features.FirstOrDefault(i => i.FeatureKey == FeatureKey);

            if (assertFeature == null)
            {
                return;
            }
            
            ThrowExceptionIfNeeded(assertFeature);
        }

        private void OnFeatureRequested(IFeatureReportItem featureReportItem)
        {
            if (featureReportItem.FeatureKey != FeatureKey)
            {
                return;
            }

            ThrowExceptionIfNeeded(featureReportItem);
        }

        protected abstract void ThrowExceptionIfNeeded(IFeatureReportItem featureReportItem);

        public void Dispose()
        {
            _monitor.FeatureRequested -= OnFeatureRequested;
        }
    }
}
