namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// An ELRONEX request that names the broker it is sent for; the broker id comes from the
    /// build configuration and stays unset when the build names none.
    /// </summary>
    public interface IElronexRequestWithBrokerId
    {
        string BrokerId { get; set; }
    }
}
