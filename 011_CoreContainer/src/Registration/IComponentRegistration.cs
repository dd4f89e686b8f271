using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource;

namespace Core.Container.Registration;

/// <summary>
/// The sources of one service type; a single resolve uses the last source added.
/// </summary>
public interface IComponentRegistration
{
    object Resolve(IResolutionContext resolutionContext);

    object[] ResolveAll(IResolutionContext resolutionContext, IComponentContext componentContext);

    void AddServiceSource(IServiceSource serviceSource);

    bool HasAnyServiceSource(IDynamicRegistrationSearchContext dynamicRegistrationSearchContext);
}
