/*
 * Read-only view of the flag that turns full logging on.
 */
namespace Core.Framework.Extension.Application.Configuration
{
	public interface IVerboseLoggingProvider
	{
		bool IsFullLogEnabled { get; }
	}
}
