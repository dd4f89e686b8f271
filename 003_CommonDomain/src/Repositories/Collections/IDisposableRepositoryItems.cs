using System;

namespace Common.Domain.Repositories.Collections
{
    /// <summary>
    /// A view over other repository items that listens to them until disposed.
    /// </summary>
    public interface IDisposableRepositoryItems<out T> : IRepositoryItems<T>, IDisposable
    {
    }
}
