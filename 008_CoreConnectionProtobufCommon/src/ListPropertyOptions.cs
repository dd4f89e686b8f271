namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// How a list field is written to the log.
    /// </summary>
    public enum ListPropertyOptions
    {
        Default,
        LogItems,
        LogCount,
        CurrentSpotQuotes,

        /// <summary>
        /// As Default, but an empty list is left out of the log.
        /// </summary>
        HideEmptyList
    }
}
