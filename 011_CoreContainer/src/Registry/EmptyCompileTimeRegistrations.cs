/*
 * Compile-time registrations that never exist: every type gets the same empty array, so
 * Registry.GetOrCreate falls through to creating a fresh registration.
 */
using Core.Container.Build;

namespace Core.Container.Registry;

using System;

internal class EmptyCompileTimeRegistrations : ICompileTimeRegistrations
{
    private readonly SingleThreadComponentRegistration[] _emptyResult;

    public EmptyCompileTimeRegistrations()
    {
        _emptyResult = Array.Empty<SingleThreadComponentRegistration>();
    }

    public SingleThreadComponentRegistration[] GetRegistrations(Type serviceType)
    {
        return _emptyResult;
    }
}
