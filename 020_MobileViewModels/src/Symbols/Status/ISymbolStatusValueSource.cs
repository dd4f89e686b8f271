/*
 * A disposable value source whose value is an ISymbolStatus; it adds no members.
 */
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.ValueSources;
using System;

namespace Mobile.ViewModels.Symbols.Status
{
    public interface ISymbolStatusValueSource : IValueSource<ISymbolStatus>, IDisposable
    {
    }
}
