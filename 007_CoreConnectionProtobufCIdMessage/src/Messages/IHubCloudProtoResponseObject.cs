namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// A hub cloud response; Status tells whether the operation succeeded.
    /// </summary>
    public interface IHubCloudProtoResponseObject
    {
        ProtoHubCloudOperationStatus Status { get; }
    }
}
