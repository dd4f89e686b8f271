/*
 * Forwards info and error messages to a class logger named ErrorReporter. The container creates
 * one instance per dependency, but all instances share one static logger.
 */
using Core.Container.Attributes;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	[Export(InstanceKind.PerDependency, typeof(IErrorReporter))]
	public class ErrorReporter : IErrorReporter
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ErrorReporter));
		
		public void Info(string message)
		{
			_logger.Info(message);
		}

		public void Error(string errorMessage)
		{
			_logger.Error(errorMessage);
		}
	}
}
