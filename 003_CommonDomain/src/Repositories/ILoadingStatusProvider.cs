/*
 * Loading flag with an event raised when IsLoading changes.
 */
using System;

namespace Common.Domain.Repositories
{
    public interface ILoadingStatusProvider
    {
        bool IsLoading { get; }

        event Action IsLoadingChanged;
    }
}
