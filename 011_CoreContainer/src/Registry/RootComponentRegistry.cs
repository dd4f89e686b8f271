/*
 * Top-level registry: a thin wrapper over one Registry, optionally seeded with registrations and
 * compile-time sources, that hands out child scoped registries.
 */
using System;
using System.Collections.Generic;
using Core.Container.Build;
using Core.Container.Registration;

namespace Core.Container.Registry;

public class RootComponentRegistry : IScopedComponentRegistry, IDisposable
{
    private readonly Registry _registry;

    /// <summary>
    /// Starts empty, with compile-time lookups that never find anything.
    /// </summary>
    public RootComponentRegistry()
        : this(
            new Dictionary<Type, SingleThreadComponentRegistration>(), new EmptyCompileTimeRegistrations())
    {
    }

    public RootComponentRegistry(Dictionary<Type, SingleThreadComponentRegistration> registrations,
        ICompileTimeRegistrations compileTimeRegistrations)
    {
        _registry = new Registry(registrations, compileTimeRegistrations);
    }

    public IComponentRegistration GetOrCreateRegistration(Type serviceType)
    {
        return _registry.GetOrCreate(serviceType);
    }

    /// <summary>
    /// There is no parent to shadow, so overriding is the same as getting or creating the
    /// registration.
    /// </summary>
    public IComponentRegistration OverrideComponentRegistrationForThisScope(Type serviceType)
    {
        return _registry.GetOrCreate(serviceType);
    }

    public IScopedComponentRegistry CreateChildComponentRegistry()
    {
        // The child consults this registry for any type it has not overridden or imported itself.
        return new ScopedComponentRegistry(this);
    }

    public IEnumerable<IComponentRegistration> Registrations => _registry.Registrations;

    public void Import(Dictionary<Type, SingleThreadComponentRegistration> registrations)
    {
        _registry.Import(registrations);
    }

    public void Dispose()
    {
        _registry.Dispose();
    }
}
