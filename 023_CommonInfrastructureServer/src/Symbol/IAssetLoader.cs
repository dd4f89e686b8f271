/*
 * Starts loading assets by name or by id without returning them. Results arrive through the Loaded
 * event, and readiness is reported.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Symbol
{
    public interface IAssetLoader : IReadyStatusProviderExtended
    {
        void StartToLoad(string assetName);
        void StartToLoad(long assetId);
        event Action<IEnumerable<IAsset>> Loaded;
    }
}
