using Common.Connection.Connection.PipelineManagement;
using Core.Container.Build;
using Core.Container.Modules;

namespace Common.Connection
{
    /// <summary>
    /// Registers by hand what the export attributes cannot say: the open generic manager factory,
    /// one instance per pipeline factory type.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstanceGeneric(typeof(PipelineManagerFactory<,>))
                .As(typeof(IPipelineManagerFactory<,>));
        }
    }
}
