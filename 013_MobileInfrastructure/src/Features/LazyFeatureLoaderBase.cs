/*
 * Starts a feature bootstrapper at most once, as soon as a boolean value source reads true,
 * whether it is already true at construction or becomes true after a later invalidation.
 * Subclasses pass both dependencies through the protected constructor.
 */
using System;
using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Features
{
    public abstract class LazyFeatureLoaderBase : IInvalidatedEventListener, IDisposable
    {
        private readonly IValueSource<bool> _appOnceActivatedValueSource;

        private readonly IFeatureBootstrapper _featureBootstrapper;
        private bool _loaded;

        protected LazyFeatureLoaderBase(IValueSource<bool> appOnceActivatedValueSource, IFeatureBootstrapper featureBootstrapper)
        {
            _featureBootstrapper = featureBootstrapper;
            _appOnceActivatedValueSource = appOnceActivatedValueSource;

            // The listener is registered before the first check, so an invalidation that arrives
            // right after construction is still seen.
            _appOnceActivatedValueSource.InvalidatedEvent.AddListener(this, true);
            LoadIfNeeded();
        }

        private void LoadIfNeeded()
        {
            // The _loaded guard makes repeated invalidations harmless once the bootstrapper has
            // started.
            if (_loaded || !_appOnceActivatedValueSource.Value)
            {
                return;
            }
            // The flag is set before Start, so an invalidation raised during Start cannot start
            // the bootstrapper a second time.
            _loaded = true;
            _featureBootstrapper.Start();
        }

        public void OnInvalidated()
        {
            LoadIfNeeded();
        }

        public void Dispose()
        {
            // Dispose only unsubscribes; a bootstrapper that has already started is not stopped.
            _appOnceActivatedValueSource.InvalidatedEvent.RemoveListener(this);
        }
    }
}
