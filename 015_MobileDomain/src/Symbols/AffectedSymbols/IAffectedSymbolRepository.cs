/*
 * Declares a disposable ready-status repository of light symbols, created per currency by the
 * factory below.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;

namespace Mobile.Domain.Symbols.AffectedSymbols
{
    public interface IAffectedSymbolRepository : IReadyStatusProvider, IDisposable
    {
        IRepositoryItems<ILightSymbol> Items { get; }
    }
}
