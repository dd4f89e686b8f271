using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.Implementation.Time;
using Core.Framework.Extension.Time;

namespace Core.Framework.Extension
{
	/// <summary>
	/// The framework services of the main container that carry no [Export] attribute.
	/// </summary>
	public class AssemblyModule : IAssemblyModule
	{
		public void RegisterServices(IContainerBuilder builder)
		{
			builder.RegisterInstancePerDependency<StopwatchImplementation, IStopwatch>();
			builder.RegisterSingleInstance<TimeZoneInfoProvider, ITimeZoneInfoProvider>();
		}
	}
}
