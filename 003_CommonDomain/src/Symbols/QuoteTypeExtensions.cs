namespace Common.Domain.Symbols
{
    public static class QuoteTypeExtensions
    {
        /// <summary>
        /// True when every bit of flag is set in quoteType.
        /// </summary>
        public static bool HasBitFlag(this QuoteType quoteType, QuoteType flag)
        {
            return (quoteType & flag) == flag;
        }
    }
}
