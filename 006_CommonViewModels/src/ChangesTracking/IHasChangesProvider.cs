/*
 * Contract that exposes a HasChanges flag and an event raised when the flag changes.
 */
using System;

namespace Common.ViewModels.ChangesTracking
{
    public interface IHasChangesProvider
    {
        bool HasChanges { get; }
        event Action HasChangesChanged;
    }
}
