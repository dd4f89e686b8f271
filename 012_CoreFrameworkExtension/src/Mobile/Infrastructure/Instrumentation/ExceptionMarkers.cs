/*
 * Holds two string constants for marking unhandled exceptions, one of them for exceptions raised
 * inside tasks.
 */
namespace Mobile.Infrastructure.Instrumentation
{
	public static class ExceptionMarkers
	{
		public const string UnhandledExceptionMarker = "Unhandled exception";
		public const string UnhandledExceptionInTaskMarker = "Unhandled exception in task";
	}
}
