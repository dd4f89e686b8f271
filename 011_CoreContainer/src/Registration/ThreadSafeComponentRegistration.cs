/*
 * Puts a reader/writer lock around a SingleThreadComponentRegistration, so one service type can be
 * resolved from many threads while sources are being added. Reads and resolutions share the read
 * lock; adding and importing take the write lock. When nothing was registered, the first lookup
 * asks the dynamic registration sources and then a fallback context. It stores what it finds in
 * the wrapped registration, so later calls skip the search. Resolution failures are wrapped in a
 * ResolutionSequenceException, which collects service types as the error travels outward.
 */
using System.Threading;
using Core.Container.Build;
using Core.Container.Extensions;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Delegation;

namespace Core.Container.Registration;

using System;

public class ThreadSafeComponentRegistration : IComponentRegistration, IDisposable
{
    private readonly ReaderWriterLockSlim _readerWriterLockSlim;
    private readonly SingleThreadComponentRegistration _singleThreadComponentRegistration;
    /// <summary>
    /// Serializes dynamic lookups, because they add to the wrapped registration while only the read
    /// lock is held.
    /// </summary>
    private readonly object _dynamicSourceLock = new();

    public ThreadSafeComponentRegistration(SingleThreadComponentRegistration singleThreadComponentRegistration)
    {
        _singleThreadComponentRegistration = singleThreadComponentRegistration;
        // Re-entrant: building an instance may resolve the same service again on this thread (a
        // service creating another of its kind, or a cycle the instance storage reports).
        _readerWriterLockSlim = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    }

    public IServiceSource? LastServiceSource
    {
        get
        {
            _readerWriterLockSlim?.EnterReadLock();
            try
            {
                return _singleThreadComponentRegistration.LastServiceSource;
            }
            finally
            {
                _readerWriterLockSlim?.ExitReadLock();
            }
        }
    }

    public Type ServiceType => _singleThreadComponentRegistration.ServiceType;

    public object[] ResolveAll(IResolutionContext resolutionContext, IComponentContext componentContext)
    {
        _readerWriterLockSlim?.EnterReadLock();
        try
        {
            // Without an explicit source or one found by the dynamic search right now, the result
            // is an empty array rather than an error.
            if (_singleThreadComponentRegistration.LastServiceSource == null && !TryFindDynamicServiceSource(resolutionContext))
            {
                return Array.Empty<object>();
            }

            // When a source list is present, each source in it is resolved in order; otherwise
            // only the single LastServiceSource is resolved.
            var serviceSources = _singleThreadComponentRegistration.ServiceSourceList;
            return serviceSources != null
                ? serviceSources.SelectArray(source => source.Resolve(resolutionContext))
                : new[] { _singleThreadComponentRegistration.LastServiceSource.Resolve(resolutionContext) };
        }
        finally
        {
            _readerWriterLockSlim?.ExitReadLock();
        }
    }

    public void AddServiceSource(IServiceSource serviceSource)
    {
        _readerWriterLockSlim?.EnterWriteLock();
        try
        {
            _singleThreadComponentRegistration.Add(serviceSource);
        }
        finally
        {
            _readerWriterLockSlim?.ExitWriteLock();
        }
    }

    public bool HasAnyServiceSource(IDynamicRegistrationSearchContext dynamicRegistrationSearchContext)
    {
        _readerWriterLockSlim?.EnterReadLock();
        try
        {
            // This check runs the dynamic search too, so a successful check also stores the source
            // it found.
            return TryGetSingleServiceSource(dynamicRegistrationSearchContext, out _);
        }
        finally
        {
            _readerWriterLockSlim?.ExitReadLock();
        }
    }

    public object Resolve(IResolutionContext resolutionContext)
    {
        _readerWriterLockSlim?.EnterReadLock();
        try
        {
            var serviceType = _singleThreadComponentRegistration.ServiceType;
            // A single resolve uses only the last-added source.
            if (!TryGetSingleServiceSource(resolutionContext, out var serviceSource))
            {
                // Thrown outside the inner try, so this level does not wrap it; if this resolve
                // runs inside another registration's resolve, that outer level wraps it as a plain
                // Exception.
                throw new EmptyRegistrationException(serviceType,
                    $"Could not find registration for {serviceType}");
            }

            try
            {
                return serviceSource!.Resolve(resolutionContext);
            }
            catch (ResolutionSequenceException e)
            {
                // The inner failure is already wrapped, so only this type is added before
                // rethrowing. For A -> B -> C failing in C, the list grows from [C] to [C, B] to
                // [C, B, A].
                e.ResolvedTypesReversedSequence.Add(serviceType);
                throw;
            }
            catch (Exception e)
            {
                // First failure seen on the way out: the chain starts with this type, and the
                // original error is kept as the inner exception.
                var resolutionException =
                    new ResolutionSequenceException(
                        $"Error while resolving {serviceType}, for details see inner exception.", e)
                    {
                        ResolvedTypesReversedSequence = { serviceType }
                    };
                throw resolutionException;
            }
        }
        finally
        {
            _readerWriterLockSlim?.ExitReadLock();
        }
    }

    private bool TryGetSingleServiceSource(IDynamicRegistrationSearchContext resolutionContextForDependencies, out IServiceSource serviceSource)
    {
        // Short-circuits, so the dynamic search runs only while nothing is registered yet.
        var result = _singleThreadComponentRegistration.LastServiceSource != null ||
                     TryFindDynamicServiceSource(resolutionContextForDependencies);
        // Read after the search, because the search may have just added the source.
        serviceSource = _singleThreadComponentRegistration.LastServiceSource;
        return result;
    }

    private bool TryFindDynamicServiceSource(IDynamicRegistrationSearchContext resolutionContext)
    {
        lock (_dynamicSourceLock)
        {
            // Checked again inside the lock, because another thread may have added a source while
            // this one was waiting.
            if (_singleThreadComponentRegistration.LastServiceSource != null)
            {
                return true;
            }

            var serviceType = _singleThreadComponentRegistration.ServiceType;
            // Dynamic sources are asked before the fallback context; a found source is kept by
            // adding it to the registration.
            if (resolutionContext.TryFindServiceSource(resolutionContext, serviceType, out var serviceSource))
            {
                _singleThreadComponentRegistration.Add(serviceSource);
                return true;
            }

            // Last resort: the whole type is delegated to a fallback context that can serve it.
            if (resolutionContext.TryFindFallbackContext(serviceType, out var delegatingFallbackComponentContext))
            {
                var componentContextDelegatingServiceSource =
                    new ComponentContextDelegatingServiceSource(delegatingFallbackComponentContext, serviceType);
                _singleThreadComponentRegistration.Add(componentContextDelegatingServiceSource);
                return true;
            }
            return false;
        }
    }

    public void Import(SingleThreadComponentRegistration otherRegistration)
    {
        _readerWriterLockSlim.EnterWriteLock();
        try
        {
            // The whole source list is copied when present; otherwise only the other
            // registration's single last source is copied.
            if (otherRegistration.ServiceSourceList != null)
            {
                foreach (var serviceSource in (otherRegistration.ServiceSourceList))
                {
                    _singleThreadComponentRegistration.Add(serviceSource);
                }
            
            }
            else if (otherRegistration.LastServiceSource != null)
            {
                _singleThreadComponentRegistration.Add(otherRegistration.LastServiceSource);
            }
        }
        finally
        {
            _readerWriterLockSlim.ExitWriteLock();
        }
    }

    public void Dispose()
    {
        // Only the lock is owned here; the wrapped registration is not disposed by this class.
        _readerWriterLockSlim?.Dispose();
    }
}
