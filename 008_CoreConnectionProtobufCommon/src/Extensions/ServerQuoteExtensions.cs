namespace Core.Connection.Protobuf.Common.Extensions
{
    /// <summary>
    /// Reads prices in the server format, the price times 100000 in an integer: 112345 is 1.12345.
    /// </summary>
    public static class ServerQuoteExtensions
    {
        private const decimal ServerQuoteMultiplier = 100000m;

        public static decimal ToDecimalFromServerQuote(this long serverQuote)
        {
            return serverQuote / ServerQuoteMultiplier;
        }

        public static decimal ToDecimalFromServerQuote(this ulong serverQuote)
        {
            return serverQuote / ServerQuoteMultiplier;
        }

        /// <summary>
        /// Null when the optional price was not set on the message.
        /// </summary>
        public static decimal? ToDecimalFromServerQuote(this ulong serverQuote, bool isSpecified)
        {
            return isSpecified ? serverQuote.ToDecimalFromServerQuote() : (decimal?)null;
        }

        public static decimal? ToDecimalFromServerQuote(this long serverQuote, bool isSpecified)
        {
            return isSpecified ? serverQuote.ToDecimalFromServerQuote() : (decimal?)null;
        }

        public static double ToDoubleFromServerQuote(this long serverQuote)
        {
            return (double)serverQuote.ToDecimalFromServerQuote();
        }

        public static double ToDoubleFromServerQuote(this ulong serverQuote)
        {
            return (double)serverQuote.ToDecimalFromServerQuote();
        }
    }
}
