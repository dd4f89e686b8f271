/*
 * Builds a named logger; LoggerFactory routes its named loggers through one.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public interface ILoggerCreationStrategy
	{
		ILogger GetLoggerWithName(string name);
	}
}
