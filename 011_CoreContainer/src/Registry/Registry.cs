/*
 * Stores component registrations by service type behind a reader/writer lock and creates missing
 * ones on demand. A lookup tries the dictionary first, then the compile-time registrations, and
 * only then creates an empty registration. Every stored registration gets its thread-safe wrapper
 * before it is handed out, and the registry disposes all of them when it is disposed.
 */
using System.Linq;
using System.Threading;
using Core.Container.Build;
using Core.Container.Registration;

namespace Core.Container.Registry;

using System;
using System.Collections.Generic;

internal class Registry : IDisposable
{
    private readonly ICompileTimeRegistrations _compileTimeRegistrations;
    /// <summary>
    /// Uses the default no-recursion policy, so no member may call another lock-taking member while
    /// it holds the lock.
    /// </summary>
    private readonly ReaderWriterLockSlim _lock;

    private readonly Dictionary<Type, SingleThreadComponentRegistration>
        _registrations;

     public Registry(Dictionary<Type, SingleThreadComponentRegistration> registrations,
        ICompileTimeRegistrations compileTimeRegistrations)
    {
        _registrations = registrations;
        _compileTimeRegistrations = compileTimeRegistrations;
        // Wrappers are created up front, so Registrations and GetOrCreate can return them
        // directly.
        foreach (var componentRegistration in registrations.Values)
        {
            componentRegistration.EnsureThreadSafeComponentRegistrationCreated();
        }

        _lock = new ReaderWriterLockSlim();
    }

    public IEnumerable<IComponentRegistration> Registrations
    {
        get
        {
            _lock.EnterReadLock();
            try
            {
                // Copied into an array, so the caller enumerates a snapshot after the lock has
                // been released.
                return _registrations.Values .Select(registration => registration.ThreadSafeComponentRegistration)
                    .ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
    }

    public bool HasRegistration(Type serviceType)
    {
        _lock.EnterReadLock();
        try
        {
            return _registrations.ContainsKey(serviceType);
        }
        finally
        {
            _lock.ExitReadLock();
        }
    }

    public IComponentRegistration GetOrCreate(Type serviceType)
    {
        _lock.EnterReadLock();
        SingleThreadComponentRegistration[] initialRegistrations;
        try
        {
            if (_registrations.TryGetValue(serviceType, out var registration))
            {
                return registration.ThreadSafeComponentRegistration;
            }
        }
        finally
        {
            _lock.ExitReadLock();
        }
        
    
        // Queried outside any lock, so two threads may look up the same type at once; only the
        // first to take the write lock stores its result.
        initialRegistrations = _compileTimeRegistrations.GetRegistrations(serviceType);

        // The read lock cannot be upgraded, so it was released first; the check below covers an
        // insert made by another thread in between.
        _lock.EnterWriteLock();
        try
        {
            if (_registrations.TryGetValue(serviceType, out var threadSafeComponentRegistration))
            {
                return threadSafeComponentRegistration.ThreadSafeComponentRegistration;
            }

            if (initialRegistrations.Length > 0)
            {
                return AddCompileTimeRegistrations(serviceType, initialRegistrations);
            }

            // Nothing is known for this type, so an empty registration is stored; it can still
            // find dynamic sources when resolved.
            var createdComponentRegistration = new SingleThreadComponentRegistration(serviceType);
            createdComponentRegistration.EnsureThreadSafeComponentRegistrationCreated();
            _registrations[serviceType] = createdComponentRegistration;
            return createdComponentRegistration.ThreadSafeComponentRegistration;
        }
        finally
        {
            _lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// A batch may hold registrations for several types. For example, asking for IFoo may return
    /// registrations for IFoo and IBar: both are stored, replacing existing entries, and the IFoo
    /// one is returned. A batch without the requested type throws.
    /// </summary>
    private IComponentRegistration AddCompileTimeRegistrations(Type serviceType,
        SingleThreadComponentRegistration[] compileTimeRegistrations)
    {
        IComponentRegistration? result = null;
        foreach (var registration in compileTimeRegistrations)
        {
            registration.EnsureThreadSafeComponentRegistrationCreated();
            _registrations[registration.ServiceType] = registration;
            if (registration.ServiceType == serviceType)
            {
                result = registration.ThreadSafeComponentRegistration;
            }
        }

        if (result == null)
        {
            throw new RuntimeContainerException("Invalid compile-time registrations for service " + serviceType.Name);
        }

        return result;
    }

    public void Import(Dictionary<Type, SingleThreadComponentRegistration> otherRegistryRegistrations)
    {
        _lock.EnterWriteLock();
        try
        {
            // Iterates over a copy, because adopted entries are removed from the source
            // dictionary; afterwards that dictionary holds only the registrations that were merged
            // into existing ones.
            foreach (var singleThreadComponentRegistration in otherRegistryRegistrations.ToArray())
            {
                var stRegistration = singleThreadComponentRegistration.Value;
                var serviceType = singleThreadComponentRegistration.Key;
                if (_registrations.TryGetValue(serviceType, out var existingSingleThreadReg))
                {
                    // Existing type: its sources are copied into the registration already held
                    // here.
                    existingSingleThreadReg.ThreadSafeComponentRegistration.Import(stRegistration);
                }
                else
                {
                    // New type: the registration object itself is taken over, and this registry
                    // will dispose it.
                    _registrations[serviceType] = stRegistration;
                    stRegistration.EnsureThreadSafeComponentRegistrationCreated();
                    otherRegistryRegistrations.Remove(serviceType);
                }
            }
        }
        finally
        {
            _lock.ExitWriteLock();
        }
    }

    public void Dispose()
    {
        _lock.Dispose();
        foreach (var registration in _registrations)
        {
            registration.Value.Dispose();
        }
    }
}
