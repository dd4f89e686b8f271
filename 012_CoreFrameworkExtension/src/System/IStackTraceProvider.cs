/*
 * Declares a single-method source that returns a stack trace as a string.
 */
namespace Core.Framework.Extension.System
{
	public interface IStackTraceProvider
	{
		string Get();
	}
}
