/*
 * Handle to one sent request: Complete delivers OperationResultArgs, Success carries no data, and
 * ClientMessageId identifies the message.
 */
namespace Common.Domain.Connection
{
	public interface IServerRequest
    {
        event System.Action<OperationResultArgs> Complete;

        event System.Action Success;
        
        string ClientMessageId { get; }
    }
}
