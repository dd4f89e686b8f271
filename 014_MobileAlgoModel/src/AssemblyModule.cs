/*
 * Registers the reflection metadata extractor, the mobile message dispatcher factory and the
 * mobile symbol promise factory in the container, each as a single shared instance behind its
 * interface.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.SymbolsApi;

namespace Mobile.AlgoModel
{
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<ReflectionMetadataExtractor, IReflectionMetadataExtractor>();
            builder.RegisterSingleInstance<MobileBigDomainMessageDispatcherFactory, IBigDomainMessageDispatcherFactory>();
            builder.RegisterSingleInstance<MobileBigSymbolPromiseFactory, IBigSymbolPromiseFactory>();
        }
    }
}
