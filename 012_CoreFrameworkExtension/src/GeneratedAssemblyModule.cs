using System.CodeDom.Compiler;
using Core.Container.Build;
using Core.Container.Modules;

namespace Core.Framework.Extension
{
	/// <summary>
	///		Модуль автоматически созданный cDeployer.
	/// </summary>
	[GeneratedCode("cDeployer", null)]
	public class GeneratedAssemblyModule : IAssemblyModule
	{
		#region Implementation of IAssemblyModule

		/// <summary>
		///		Регистрация сервисов.
		/// </summary>
		/// <param name="builder"> Builder коллекции сервисов. </param>
		public void RegisterServices(IContainerBuilder builder)
		{
		}

		#endregion
	}
}
