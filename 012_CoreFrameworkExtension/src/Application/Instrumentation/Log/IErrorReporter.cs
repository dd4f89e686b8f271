/*
 * Reporting contract with one info method and one error method.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public interface IErrorReporter
	{
		void Info(string message);
		void Error(string errorMessage);
	}
}
