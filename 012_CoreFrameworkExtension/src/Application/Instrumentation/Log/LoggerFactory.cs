/*
 * Hands out named loggers through one process-wide creation strategy, which starts as the console
 * DummyLogger strategy until Initialize replaces it. Each instance carries a root name and a
 * version counter that prefix the names of its loggers.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public class LoggerFactory
	{
		private static ILoggerCreationStrategy _loggerCreationStrategy = new DummyLoggerCreationStrategy();

		private readonly string _rootName;

		private int _version;

		private LoggerFactory(string rootName)
		{
			_rootName = rootName;
		}

		public static void Initialize(ILoggerCreationStrategy loggerCreationStrategy)
		{
			// Only GetLogger and GetClassLogger calls made after this use the new strategy.
			_loggerCreationStrategy = loggerCreationStrategy;
		}

		public ILogger GetLogger<T>()
		{
			return GetLogger(typeof(T).Name);
		}

		public ILogger GetLogger(string name)
		{
			// Example: root Net at version 2 asking for Cache yields "Net#2: Cache"; loggers
			// obtained before IncrementVersion keep the old prefix.
			return GetClassLogger($"{_rootName}#{_version}: {name}");
		}

		public ILogger GetNullLogger()
		{
			// Bypasses the strategy, so this is always a console logger with an empty name.
			return new DummyLogger(string.Empty);
		}

		public ILogger GetRootLogger()
		{
			return _loggerCreationStrategy.GetLoggerWithName(_rootName);
		}

		public static LoggerFactory GetLoggerFactory(string layerName)
		{
			return new LoggerFactory(layerName);
		}

		public static ILogger GetClassLogger(string name)
		{
			return _loggerCreationStrategy.GetLoggerWithName(name);
		}

		public void IncrementVersion()
		{
			_version = checked(_version + 1);
		}
	}
}
