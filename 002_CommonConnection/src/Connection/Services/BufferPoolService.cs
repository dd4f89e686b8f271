using System.Buffers;
using Core.Container.Attributes;

namespace Common.Connection.Connection.Services
{
    /// <summary>
    /// Rents arrays from the shared array pool; the array may be longer than asked, Length is the
    /// asked size, and disposing the buffer gives the array back.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IBufferPoolService))]
    public sealed class BufferPoolService : IBufferPoolService
    {
        private readonly ArrayPool<byte> _pool = ArrayPool<byte>.Shared;

        public IBuffer Rent(int length)
        {
            return new PooledBuffer(_pool, _pool.Rent(length), length);
        }
    }
}
