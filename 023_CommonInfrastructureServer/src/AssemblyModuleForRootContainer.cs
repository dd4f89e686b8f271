/*
 * Registers GuiSettingsPathService as the single IGuiSettingsPathService, in the module named for
 * the root container.
 */
using Common.Infrastructure.Server.GuiSettings;
using Core.Container.Build;
using Core.Container.Modules;

namespace Common.Infrastructure.Server
{
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<GuiSettingsPathService, IGuiSettingsPathService>();
        }
    }
}
