using Core.Container.Attributes;

namespace Core.Framework.Extension.Application.Configuration
{
	/// <summary>
	/// One class serves as both the read-only provider and the settable service. One shared
	/// instance holds the flag, so a change made through the service reaches every provider reader.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IVerboseLoggingProvider), typeof(IVerboseLoggingService))]
	public class VerboseLoggingService : IVerboseLoggingProvider, IVerboseLoggingService
	{
		public bool IsFullLogEnabled { get; set; }
	}
}
