/*
 * Fixed error texts for very long and hanged operations.
 */
namespace Core.Framework.Extension.Instrumentation
{
	public static class LongOperationErrorMessages
	{
		public const string LongOperationError = "Very long operation detected";
		public const string HangedOperationError = "Hanged operation detected";
	}
}
