/*
 * Starts the lazy-feature assert services, but only in builds whose configuration shows test
 * tools. Each service is resolved from the container and started in turn. Start can throw from its
 * initial report check, so a failure in one service stops the services after it from being
 * started.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Configuration;

namespace Mobile.Infrastructure.Lazy
{
    [Export(InstanceKind.Single, typeof(LazyFeatureAssertService))]
    public class LazyFeatureAssertService
    {
        private readonly IComponentContext _container;
        private readonly IBuildConfiguration _buildConfiguration;

        public LazyFeatureAssertService(IComponentContext container, IBuildConfiguration buildConfiguration)
        {
            _container = container;
            _buildConfiguration = buildConfiguration;
        }

        public void StartIfNeeded()
        {
            if (!_buildConfiguration.ShowTestTools)
                return;
            
            _container.Resolve<LazyCopyAssertService>().Start();
            _container.Resolve<LazyFundsManagementAssertService>().Start();
            _container.Resolve<LazyModifyPositionAssertService>().Start();
            _container.Resolve<LazyBlotterAssertService>().Start();
        }
    }
}
