/*
 * Single parameterless FullyUpdated event.
 */
using System;

namespace Common.Domain.Equality
{
    public interface INotifyFullyUpdated
    {
        event Action FullyUpdated;
    }
}
