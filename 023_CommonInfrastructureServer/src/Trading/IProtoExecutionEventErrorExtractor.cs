/*
 * Extracts an error text from a ProtoExecutionEvent message and returns it as a string.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Trading;

public interface IProtoExecutionEventErrorExtractor
{
    string Extract(ProtoExecutionEvent executionEvent);
}
