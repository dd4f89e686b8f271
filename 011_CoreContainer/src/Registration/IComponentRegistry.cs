using System;

namespace Core.Container.Registration;

/// <summary>
/// Registrations by service type; an unknown type gets an empty registration, never null.
/// </summary>
public interface IComponentRegistry
{
    IComponentRegistration GetOrCreateRegistration(Type serviceType);
}
