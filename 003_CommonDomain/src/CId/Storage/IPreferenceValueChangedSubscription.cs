/*
 * Signals through Updated and Removed events when a preference value changes or is removed.
 */
using System;

namespace Common.Domain.CId.Storage
{
    public interface IPreferenceValueChangedSubscription
    {
        event Action Updated;
        event Action Removed;
    }
}
