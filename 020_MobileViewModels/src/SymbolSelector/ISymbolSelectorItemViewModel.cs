/*
 * Describes one row of a symbol picker: a disposable checkbox item that carries the symbol's
 * status through a thread-safe value source and its pip size. It can write its symbol into a
 * context and can test whether another symbol is its own.
 */
using System;
using Mobile.Domain.Context;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.ValueSources.Threading;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;

namespace Mobile.ViewModels.SymbolSelector
{
    public interface ISymbolSelectorItemViewModel : ICheckBoxItemViewModel, IDisposable
    {
        IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        decimal PipSize { get; }
        void ApplySymbolToContext(IContext<ISymbol> context);
        bool IsMySymbol(ISymbol otherSymbolModel);
    }
}
