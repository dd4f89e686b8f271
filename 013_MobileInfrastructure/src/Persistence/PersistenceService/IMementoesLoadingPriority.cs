/*
 * Gives memento types in loading priority order and tests whether a type is a priority one.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    public interface IMementoesLoadingPriority
    {
        IEnumerable<Type> MementoesByPriority { get; }
        bool IsPriorityMemento(Type type);
    }
}
