using Core.Container.Build;

namespace Core.Container.Modules
{
	/// <summary>
	/// The registrations of one assembly, added by <see cref="IContainerBuilder.RegisterModule"/>.
	/// </summary>
	public interface IAssemblyModule
	{
		void RegisterServices(IContainerBuilder builder);
	}
}
