namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// An ELRONEX request that names the client application it is sent from; the client id comes
    /// from the build configuration and stays unset when the build names none.
    /// </summary>
    public interface IElronexRequestWithClientId
    {
        string ClientId { get; set; }
    }
}
