using System.Buffers;
using System.Threading;

namespace Common.Connection.Connection.Services
{
    /// <summary>
    /// A rented array; the first Dispose returns it to its pool, later ones do nothing.
    /// </summary>
    internal sealed class PooledBuffer : IBuffer
    {
        private readonly ArrayPool<byte> _pool;
        private byte[] _bytes;

        public PooledBuffer(ArrayPool<byte> pool, byte[] bytes, int length)
        {
            _pool = pool;
            _bytes = bytes;
            Length = length;
        }

        public byte[] Bytes => _bytes;

        public int Length { get; }

        public void Dispose()
        {
            var bytes = Interlocked.Exchange(ref _bytes, null);
            if (bytes != null)
            {
                _pool.Return(bytes);
            }
        }
    }
}
