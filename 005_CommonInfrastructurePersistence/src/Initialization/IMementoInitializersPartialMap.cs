/*
 * Exposes a dictionary from memento Type to a factory delegate that produces that type's
 * initializer.
 */
using System;
using System.Collections.Generic;

namespace Common.Infrastructure.Persistence.Initialization {
    public interface IMementoInitializersPartialMap {
        Dictionary<Type, Func<IMementoInitializer>> InitializersByType { get; }
    }
}
