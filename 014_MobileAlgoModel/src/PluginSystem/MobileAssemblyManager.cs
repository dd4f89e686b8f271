/*
 * Creates instances for plugin types by resolving the requested type from the dependency
 * container, so what is returned, and its lifetime, follows that type's container registration.
 */
using System;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.AlgoModel.PluginSystem
{
    [Export(InstanceKind.Single, typeof(IAssemblyManager))]
    public class MobileAssemblyManager : IAssemblyManager
    {
        private readonly IComponentContext _componentContext;

        public MobileAssemblyManager(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public object CreateRemoteInstance(Type type)
        {
            return _componentContext.Resolve(type);
        }
    }
}
