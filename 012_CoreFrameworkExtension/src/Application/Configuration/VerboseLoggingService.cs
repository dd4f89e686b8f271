using Core.Container.Attributes;

namespace Core.Framework.Extension.Application.Configuration
{
	/// <summary>
	/// One class serves as both the read-only provider and the settable service. Each resolve gets
	/// its own instance with its own flag.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IVerboseLoggingProvider), typeof(IVerboseLoggingService))]
	public class VerboseLoggingService : IVerboseLoggingProvider, IVerboseLoggingService
	{
		public bool IsFullLogEnabled { get; set; }
	}
}
