/*
 * Single parameterless Updated event, used as the base of IUpdatable.
 */
using System;

namespace Common.Domain.Equality
{
    public interface INotifyUpdated
    {
        event Action Updated;
    }
}
