/*
 * Reads a message's Strategy kind to tell whether it may be processed in data mode or should stop
 * handling.
 */
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Extensions
{
	public static class MessageExtensions
	{
		public static bool IsProcessableInDataMode(this Message message)
		{
			return message.Strategy == MessageStrategyKind.ProcessableInDataMode;
		}

		public static bool IsStopHandlingMessage(this Message message)
		{
			return message.Strategy == MessageStrategyKind.StopHandling;
		}
	}
}
