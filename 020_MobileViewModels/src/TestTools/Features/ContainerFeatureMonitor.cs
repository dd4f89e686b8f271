/*
 * When test tools are enabled, creates a lazy feature monitor over the main container and
 * registers that same instance back into it as IContainerLazyFeatureMonitor; otherwise does
 * nothing.
 */
using Core.Container;
using Core.Container.Build;
using Core.Container.Features.Monitor;

namespace Mobile.ViewModels.TestTools.Features
{
    public static class ContainerFeatureMonitor
    {
        public static void StartIfNeeded(IContainer mainContainer)
        {
            if (!Core.Framework.Extension.Instrumentation.TestTools.AreEnabled)
                return;

            var monitor = new ContainerLazyFeatureMonitor(mainContainer);

            mainContainer.Update(b => b.RegisterInstance(monitor).As<IContainerLazyFeatureMonitor>());
        }
    }
}
