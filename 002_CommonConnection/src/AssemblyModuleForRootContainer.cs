using Common.Connection.Connection.Services;
using Core.Container.Build;
using Core.Container.Modules;

namespace Common.Connection
{
    /// <summary>
    /// The buffer pool is needed before the main container exists (the serializer is built ahead
    /// of it), so the root container serves it.
    /// </summary>
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<BufferPoolService, IBufferPoolService>();
        }
    }
}
