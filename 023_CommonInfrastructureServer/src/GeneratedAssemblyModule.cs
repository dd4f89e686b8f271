#if !CLIENT_CODEBASE
using Core.Container.Build;
using Core.Container.Modules;
using System.CodeDom.Compiler;
using Common.Domain.Bars;
using Common.Domain.Dictionaries;
using Common.Domain.Symbols.SetFunctions;
using Common.Domain.Symbols.SymbolRanges.FeeRates;
using Common.Infrastructure.Persistence.Common.Persistence;
using Common.Infrastructure.Persistence.Common.Persistence.DbFactories;
using Common.Infrastructure.Persistence.Common.Persistence.Dictionaries.InfodesksMessages;
using Common.Infrastructure.Persistence.Common.Persistence.JournalProvider;
using Common.Infrastructure.Persistence.Common.Persistence.RDataProvider;
using Common.Infrastructure.Persistence.Common.Persistence.RepositoriesInitializer;
using Common.Infrastructure.Persistence.Common.Persistence.RepositoriesInitializer.Json;
using Common.Infrastructure.Persistence.Common.Persistence.RepositoriesInitializer.Proto;
using Common.Infrastructure.Server.GuiSettings;
using Common.Infrastructure.Server.GuiSettings.Infrastructure;
using Common.Infrastructure.Server.GuiSettings.Migration;

namespace Common.Infrastructure.Server
{
    [GeneratedCode("cDeployer", null)]
    public class GeneratedAssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
#endif
