/*
 * Holds appended buffers, extracts messages as byte arrays, and can be reset.
 */
using System.Collections.Generic;
using Common.Connection.Connection.Services;

namespace Common.Connection.Connection.Network;

public interface IConnectionBuffer
{
    void Reset();
    IEnumerable<byte[]> ExtractMessages();
    void Append(IBuffer buffer);
}
