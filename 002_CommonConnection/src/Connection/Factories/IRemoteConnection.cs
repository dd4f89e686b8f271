/*
 * Disposable byte connection with cancellable, task-based reads and writes over array slices. A
 * read returns the byte count.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Connection.Connection.Factories;

public interface IRemoteConnection : IDisposable
    {
        Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken);
        Task Write(byte[] buffer, int offset, int count, CancellationToken cancellationToken);
    }
