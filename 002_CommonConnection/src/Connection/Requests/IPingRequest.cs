namespace Common.Connection.Connection.Requests
{
    /// <summary>
    /// Asks the pipeline to measure the round trip to the server; the ping handler sends the wire
    /// ping in its place.
    /// </summary>
    public interface IPingRequest
    {
    }
}
