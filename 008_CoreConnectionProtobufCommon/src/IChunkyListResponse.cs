using System.Collections.Generic;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// One chunk of a list answer; HasMore tells whether further chunks follow.
    /// </summary>
    public interface IChunkyListResponse<T>
    {
        IList<T> Items { get; }

        bool HasMore { get; }
    }
}
