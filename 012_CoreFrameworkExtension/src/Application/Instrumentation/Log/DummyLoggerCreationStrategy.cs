/*
 * Creation strategy that returns a new console DummyLogger for each requested name.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public class DummyLoggerCreationStrategy : ILoggerCreationStrategy
	{
		public ILogger GetLoggerWithName(string name)
		{
			return new DummyLogger(name);
		}
	}
}
