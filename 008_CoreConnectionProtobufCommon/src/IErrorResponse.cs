namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// A server reply that reports a failure by code and description.
    /// </summary>
    public interface IErrorResponse
    {
        string ErrorCode { get; }

        string Description { get; }
    }
}
