using Core.Container.Attributes;
using Core.Container.Storage;

namespace Core.Container.Registration.ResolutionContext
{
    /// <summary>
    /// The state one resolution runs in: the scope's storage and the contexts that build
    /// instances of each kind.
    /// </summary>
    public interface IResolutionContext : IDynamicRegistrationSearchContext
    {
        /// <summary>
        /// The context whose scope keeps instances of that kind; it resolves their dependencies.
        /// </summary>
        IComponentContext GetComponentContextForScope(InstanceKind instanceKind);

        IComponentContext DefaultComponentContext { get; }

        IContextDependentInstanceStorage InstanceStorage { get; }
    }
}
