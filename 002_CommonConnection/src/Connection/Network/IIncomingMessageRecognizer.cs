/*
 * Tries to find a message between start and end in a stream and reports its length.
 */
using System.IO;

namespace Common.Connection.Connection.Network;

public interface IIncomingMessageRecognizer
{
    bool TryReadMessage(MemoryStream stream, int start, int end, out int length);
}
