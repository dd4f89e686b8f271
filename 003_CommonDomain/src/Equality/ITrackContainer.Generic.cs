/*
 * Adds typed Original and Modified values and a ModifiedUpdated event; T is covariant.
 */
using System;

namespace Common.Domain.Equality
{
    public interface ITrackContainer<out T> : ITrackContainer
    {
        T Original { get; }

        T Modified { get; }

        event Action ModifiedUpdated;
    }
}
