/*
 * Two-way map between memento types and string identities, plus a list of all root mementoes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace Common.Domain.Persistence
{
    public interface IMementoesIdentityMap
    {
        /// <summary>
        /// NotNullWhen(true) means the out value is non-null only when the call returns true.
        /// </summary>
        bool TryGetMementoType(string identity, [NotNullWhen(true)] out Type type);

        bool TryGetMementoIdentity(Type type, [NotNullWhen(true)] out string identity);

        [JetBrains.Annotations.NotNull]
        IEnumerable<KeyValuePair<string, Type>> AllRootMementoes { get; }

        [JetBrains.Annotations.NotNull]
        string GetMementoIdentity(Type type);

        /// <summary>
        /// Unlike GetMementoIdentity, this result carries no NotNull mark.
        /// </summary>
        Type GetMementoType(string identity);
    }
}
