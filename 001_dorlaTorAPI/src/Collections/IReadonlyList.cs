using System.Collections.Generic;

namespace dorlaTor.API.Collections
{
    /// <summary>
    /// Indexed, read-only view of a sequence. Implementations decide what an index outside
    /// 0..Count-1 gives.
    /// </summary>
    public interface IReadonlyList<out T> : IEnumerable<T>
    {
        T this[int index] { get; }

        int Count { get; }
    }
}
