using Core.Container.Build;

namespace Core.Container.Registry;

using System;

/// <summary>
/// Registrations generated before the build, asked for by service type when the type is first
/// resolved; an empty array when there are none.
/// </summary>
public interface ICompileTimeRegistrations
{
    SingleThreadComponentRegistration[] GetRegistrations(Type serviceType);
}
