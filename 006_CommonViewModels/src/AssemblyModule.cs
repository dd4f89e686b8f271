/*
 * Registers the dynamic leverage tier volume formatting service with the container as one shared
 * instance behind its interface.
 */
using Common.ViewModels.SymbolInfo;
using Core.Container.Build;
using Core.Container.Modules;

namespace Common.ViewModels
{
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<SymbolDynamicLeverageTierVolumeFormattingService, ISymbolDynamicLeverageTierVolumeFormattingService>();
        }
    }
}
