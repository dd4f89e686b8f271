/*
 * Builds the root container. Create makes a fresh builder, lets FillRegistrations add the assembly
 * modules and builds it, so each call returns a new, independent container.
 */
using Common.Connection;
using Common.Domain;
using Common.Infrastructure;
using Common.Infrastructure.Persistence;
using Common.Infrastructure.Server;
using Common.ViewModels;
using Core.Container;
using Core.Container.Build;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels;
using IContainer = Core.Container.IContainer;

namespace Mobile.Infrastructure.Application.Startup.Root
{
    public abstract class RootContainerFactory
    {
        /// <summary>
        /// Virtual so that subclasses can add platform registrations. An override that does not
        /// call the base drops all eight modules registered here.
        /// </summary>
        protected virtual void FillRegistrations(ContainerBuilder builder)
        {
            builder.RegisterModule(new Common.Connection.AssemblyModuleForRootContainer());
            builder.RegisterModule(new Common.Infrastructure.AssemblyModuleForRootContainer());
            builder.RegisterModule(new Common.Infrastructure.Persistence.AssemblyModuleForRootContainer());
            builder.RegisterModule(new Common.Infrastructure.Server.AssemblyModuleForRootContainer());
            builder.RegisterModule(new Core.Framework.Extension.AssemblyModuleForRootContainer());
            builder.RegisterModule(new AssemblyModuleForRootContainer());
            builder.RegisterModule(new Mobile.ViewModels.AssemblyModuleForRootContainer());
            builder.RegisterModule(new Common.Domain.AssemblyModuleForRootContainer());
        }

        public IContainer Create()
        {
            var builder = new ContainerBuilder(100);

            this.FillRegistrations(builder);
            return builder.Build();
        }
    }
}
