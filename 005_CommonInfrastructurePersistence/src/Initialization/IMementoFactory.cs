/*
 * Creates a memento object for a requested Type and returns it untyped.
 */
using System;

namespace Common.Infrastructure.Persistence.Initialization {
    public interface IMementoFactory {
        object Create(Type type);
    }
}
