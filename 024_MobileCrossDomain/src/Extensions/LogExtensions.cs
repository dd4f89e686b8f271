/*
 * Adds two error-level log helpers that write a fixed message when a requested symbol is missing
 * or has no quotes.
 */
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.Extensions
{
	public static class LogExtensions
	{
		public static void SymbolNotFound(this ILog log, string symbolName)
		{
			log.Write(LogMessageType.Error, $"Failed to get symbol '{symbolName}': symbol not found.");
		}

		public static void SymbolWithoutQuotes(this ILog log, string symbolName)
		{
			log.Write(LogMessageType.Error, $"Failed to get symbol '{symbolName}': symbol has no quotes.");
		}
	}
}
