using System;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic
{
    /// <summary>
    /// Makes a source for service types that have no registration, when it knows how to serve
    /// them; false leaves the type to other sources.
    /// </summary>
    public interface IDynamicRegistrationSource
    {
        bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType, out IServiceSource serviceSource);
    }
}
