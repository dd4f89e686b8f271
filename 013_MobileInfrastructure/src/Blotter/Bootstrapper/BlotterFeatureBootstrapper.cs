/*
 * Starts the Blotter feature by resolving the error daemon and then the filter auto-update daemon
 * from the container. The resolved instances are discarded, so these calls matter only because
 * they create the daemons through the container.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Filter.Update;
using Mobile.Infrastructure.Features;
using Mobile.ViewModels.Blotter;

namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
    [Export(InstanceKind.Single, typeof(IBlotterFeatureBootstrapper))]
    public class BlotterFeatureBootstrapper : IBlotterFeatureBootstrapper
    {
        private readonly IComponentContext _componentContext;

        public BlotterFeatureBootstrapper(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public void Start()
        {
            _componentContext.Resolve<IBlotterErrorDaemon>();

            _componentContext.Resolve<IBlotterFilterAutoUpdateDaemon>();
        }
    }
}
