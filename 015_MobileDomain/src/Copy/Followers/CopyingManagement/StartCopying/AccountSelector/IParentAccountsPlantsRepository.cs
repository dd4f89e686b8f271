/*
 * A disposable, readiness-aware collection of Plant items; AnyAccountUpdated is raised when any
 * account is updated.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public interface IParentAccountsPlantsRepository : IReadyStatusProvider, IDisposable
    {
        IRepositoryItems<Plant> Items { get; }
        event Action AnyAccountUpdated;
    }
}
