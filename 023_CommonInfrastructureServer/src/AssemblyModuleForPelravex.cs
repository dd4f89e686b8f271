/*
 * Registers the Pelravex default KYC profile values provider as IDefaultKycProfileValuesProvider,
 * the interface that AssemblyModule binds to DefaultKycProfileValuesProvider.
 */
using Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues;
using Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues.Pelravex;
using Core.Container.Build;
using Core.Container.Modules;

namespace Common.Infrastructure.Server
{
    public class AssemblyModuleForPelravex : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<PelravexDefaultKycProfileValuesProvider, IDefaultKycProfileValuesProvider>();
        }
    }
}
