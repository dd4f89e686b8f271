using System;
using System.Collections.Generic;
using Core.Container.Build;

namespace Core.Container.Registration;

/// <summary>
/// The registry of one lifetime scope; types it has not overridden are answered by its parent.
/// </summary>
public interface IScopedComponentRegistry : IComponentRegistry, IDisposable
{
    /// <summary>
    /// The registration of this scope for the type, made if needed; it hides the parent's.
    /// </summary>
    IComponentRegistration OverrideComponentRegistrationForThisScope(Type serviceType);

    IScopedComponentRegistry CreateChildComponentRegistry();

    void Import(Dictionary<Type, SingleThreadComponentRegistration> registrations);
}
