using Core.Container.Build;
using Core.Container.Modules;
using Mobile.LocalizedStrings.Symbols;

namespace Mobile.LocalizedStrings
{
    /// <summary>
    /// Registers the string services that view models take from the container.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<SymbolNameTranslatorService, ISymbolNameTranslatorService>();
        }
    }
}
