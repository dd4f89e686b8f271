using Common.Container.Helpers.Attributes;
using Core.Container.Modules;
using System.CodeDom.Compiler;

namespace Common.Infrastructure.Connection
{
	[GeneratedCode("cDeployer", null)]
	public class GeneratedAssemblyModule : IAssemblyModule
	{
		public void RegisterServices(Core.Container.Build.IContainerBuilder builder)
		{
		}
	}
}
