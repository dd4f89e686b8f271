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
        CurrentSpotQuotes
    }
}
