using Common.Domain.Application.Configuration;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Modules;

namespace Common.Domain
{
	/// <summary>
	///		Регистрация сервисов для корневого контейнера .
	/// </summary>
	public class AssemblyModuleForRootContainer : IAssemblyModule
	{
		#region Implementation of IAssemblyModule

		/// <summary>
		///		Регистрация сервисов.
		/// </summary>
		/// <param name="builder"> Builder коллекции сервисов. </param>
		public void RegisterServices(IContainerBuilder builder)
		{
			// These services are registered only in the root container, so one instance serves the
			// whole application.
			builder.RegisterSingleInstance<ShortVersionStrategy, IShortVersionStrategy>();
			builder.RegisterSingleInstance<ProductInfoProvider, IProductInfoProvider>();
			builder.RegisterSingleInstance<LocalTimeService, ILocalTimeService>();
		}

		#endregion
	}
}
