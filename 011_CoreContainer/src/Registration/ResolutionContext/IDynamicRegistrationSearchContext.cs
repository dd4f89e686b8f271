using System;
using Core.Container.Registration.ServiceSource;

namespace Core.Container.Registration.ResolutionContext
{
    /// <summary>
    /// Where a registration with no source of its own looks for one: the dynamic registration
    /// sources first, then the fallback contexts.
    /// </summary>
    public interface IDynamicRegistrationSearchContext
    {
        bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType, out IServiceSource serviceSource);

        bool TryFindFallbackContext(Type serviceType, out IComponentContext fallbackContext);
    }
}
