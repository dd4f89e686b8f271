/*
 * Chains several dynamic registration sources and asks them, in list order, for a source that can
 * serve a requested type; the first one that answers wins. A reader/writer lock lets many lookups
 * run at once, while additions wait for exclusive access. Open generic sources are not put into
 * the list itself. They are handed to the AggregatedGenericsDynamicRegistrationSource, which must
 * already be in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Container.Registry;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;

namespace Core.Container.Registration.ServiceSource.Dynamic
{
    public class AggregatedDynamicRegistrationSource : IAggregatedDynamicRegistrationSource
    {
        /// <summary>
        /// The list is taken over by reference from the constructor argument, so later additions
        /// change that same list object.
        /// </summary>
        private List<IDynamicRegistrationSource> RegistrationSources { get; }
        private readonly ReaderWriterLockSlim _readerWriterLockSlim = new ();

        public AggregatedDynamicRegistrationSource(List<IDynamicRegistrationSource> innerRegistrationSources)
        {
            RegistrationSources = innerRegistrationSources;
        }

        public void AddDynamicRegistrationSource(IDynamicRegistrationSource dynamicRegistrationSource)
        {
            _readerWriterLockSlim.EnterWriteLock();
            try
            {
                RegistrationSources.Add(dynamicRegistrationSource);
            }
            finally
            {
                _readerWriterLockSlim.ExitWriteLock();
            }
        }

        public void AddOpenGenericRegistrationSource(Type serviceType,
            IDynamicRegistrationSource openGenericRegistrationSource)
        {
            _readerWriterLockSlim.EnterWriteLock();
            try
            {
                // First throws InvalidOperationException when the list holds no
                // AggregatedGenericsDynamicRegistrationSource; if there are several, only the
                // earliest one receives the source.
                RegistrationSources.OfType<AggregatedGenericsDynamicRegistrationSource>().First()
                    .AddGenericTypeSource(serviceType, openGenericRegistrationSource);
            }
            finally
            {
                _readerWriterLockSlim.ExitWriteLock();
            }
        }

        public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType, out IServiceSource serviceSource)
        {
            _readerWriterLockSlim.EnterReadLock();
            try
            {
                // Order matters: a source added later is asked only after every earlier one has
                // declined.
                foreach (var registrationSource in RegistrationSources)
                {
                    if (registrationSource.TryFindServiceSource(searchContext, serviceType, out serviceSource))
                    {
                        return true;
                    }
                }

                serviceSource = null;
                return false;
            }
            finally
            {
                _readerWriterLockSlim.ExitReadLock();
            }
        }
    }
}
