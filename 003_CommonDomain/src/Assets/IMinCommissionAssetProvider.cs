/*
 * A disposable asset provider for minimum commission with ready events, created by the factory
 * from a symbol.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
    public interface IMinCommissionAssetProvider : IReadyStatusProviderExtended, IDisposable
    {
        IAsset Asset { get; }
    }
}
