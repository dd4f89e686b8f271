using System.Threading;
using Common.Connection.Connection;

namespace Client.Tests.Connection
{
    /// <summary>
    /// Command ids cmd1, cmd2, ... in the order they are asked for.
    /// </summary>
    public sealed class CountingCommandIds : ICommandIdGenerator
    {
        private int _count;

        public string GetNext() => "cmd" + Interlocked.Increment(ref _count);
    }
}
