/*
 * Change tracking through a HasChanges flag, an event for its change, and Reset.
 */
using System;

namespace Common.Domain.Equality
{
    public interface ITrackContainer
    {
        bool HasChanges { get; }

        void Reset();

        event Action HasChangesChanged;
    }
}
