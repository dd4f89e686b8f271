/*
 * Registry for a nested scope. Types this scope has overridden or imported are served from its own
 * Registry; everything else is looked up in the parent, which may itself be a scope. Disposal
 * affects only the scope's own registrations.
 */
using System;
using System.Collections.Generic;
using Core.Container.Build;
using Core.Container.Registration;

namespace Core.Container.Registry;

public class ScopedComponentRegistry : IScopedComponentRegistry, IDisposable
{
    private readonly IComponentRegistry _parentComponentRegistry;
    private readonly Registry _scopedRegistry;

    public ScopedComponentRegistry(IComponentRegistry parentComponentRegistry)
    {
        _parentComponentRegistry = parentComponentRegistry;
        _scopedRegistry = new Registry(new Dictionary<Type, SingleThreadComponentRegistration>(),
            new EmptyCompileTimeRegistrations());
    }

    public IComponentRegistration GetOrCreateRegistration(Type serviceType)
    {
        // A parent lookup may create the registration in the parent rather than here; local
        // entries come only from overriding or importing.
        if (!_scopedRegistry.HasRegistration(serviceType))
        {
            return _parentComponentRegistry.GetOrCreateRegistration(serviceType);
        }

        return _scopedRegistry.GetOrCreate(serviceType);
    }

    public IScopedComponentRegistry CreateChildComponentRegistry()
    {
        return new ScopedComponentRegistry(this);
    }

    public void Import(Dictionary<Type, SingleThreadComponentRegistration> registrations)
    {
        _scopedRegistry.Import(registrations);
    }

    /// <summary>
    /// Lists only this scope's own registrations, not inherited ones.
    /// </summary>
    public IEnumerable<IComponentRegistration> Registrations => _scopedRegistry.Registrations;

    public IComponentRegistration OverrideComponentRegistrationForThisScope(Type serviceType)
    {
        return _scopedRegistry.GetOrCreate(serviceType);
    }

    public void Dispose()
    {
        _scopedRegistry.Dispose();
    }
}
