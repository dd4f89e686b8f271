/*
 * Read-write counterpart of the provider's full-logging flag.
 */
namespace Core.Framework.Extension.Application.Configuration
{
	public interface IVerboseLoggingService
	{
		bool IsFullLogEnabled { get; set; }
	}
}
