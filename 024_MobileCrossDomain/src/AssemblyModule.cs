/*
 * Registers no services, leaving the container builder unchanged for this assembly.
 */
using Core.Container.Build;
using Core.Container.Modules;

namespace Mobile.CrossDomain
{
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder) { }
    }
}
