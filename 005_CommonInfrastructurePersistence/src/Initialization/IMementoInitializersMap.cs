/*
 * Returns a memento initializer that is chosen by the memento's Type.
 */
using System;

namespace Common.Infrastructure.Persistence.Initialization {
    public interface IMementoInitializersMap {
        IMementoInitializer TryGetInitializerByMementoType(Type type);
    }
}
