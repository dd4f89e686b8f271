namespace Core.Connection.Protobuf.Common.Extensions
{
    /// <summary>
    /// Reads the server's percent, sent in hundredths of a percent: 1250 is 12.5%.
    /// </summary>
    public static class ProtoPercentExtensions
    {
        /// <summary>
        /// The percent as a rate: 1250 becomes 0.125.
        /// </summary>
        public static decimal ToPercentFromServerPercent(this long serverPercent)
        {
            return serverPercent / 10000m;
        }
    }
}
