namespace Common.Connection.Connection.Services
{
    /// <summary>
    /// A buffer over an array of its own; all bytes are valid and Dispose has nothing to return.
    /// </summary>
    public sealed class PlainBuffer : IBuffer
    {
        public PlainBuffer(byte[] bytes)
        {
            Bytes = bytes;
        }

        public byte[] Bytes { get; }

        public int Length => Bytes.Length;

        public void Dispose()
        {
        }
    }
}
