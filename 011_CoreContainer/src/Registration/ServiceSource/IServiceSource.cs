using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource
{
    /// <summary>
    /// Gives the instance for one registration of a service.
    /// </summary>
    public interface IServiceSource
    {
        object Resolve(IResolutionContext resolutionContext);
    }
}
