namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Ready while domain objects of type TDomainObject may be loaded.
    /// </summary>
    public interface IDomainObjectsReadyToLoadProvider<TDomainObject> : IReadyStatusProviderExtended
    {
    }
}
