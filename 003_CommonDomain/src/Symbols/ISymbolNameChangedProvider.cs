/*
 * Reports renames of symbols in batches; each struct in a batch holds a public old name field and
 * a public new name field.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Symbols
{
    public struct SymbolNameChangedArg
    {
        public string OldSymbolName;
        public string NewSymbolName;
    }

    public interface ISymbolNameChangedProvider
    {
        event Action<IEnumerable<SymbolNameChangedArg>> SymbolNameChanged;
    }
}
