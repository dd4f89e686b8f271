/*
 * Category of symbols inside an asset class. Its color, expanded state, default flag, name and
 * sort number can be written, while the asset class and the DOM flag are read-only.
 */
using Common.Domain.Equality;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.System;

namespace Common.Domain.Symbols
{
    public interface ISymbolCategory : IUpdatable<ISymbolCategory>, INotifyUpdated, IDomainObjectWithId, IId
    {
        IAssetClass AssetClass { get; }
        Color Color { get; set; }
        bool Expanded { get; set; }
        bool IsDefault { get; set; }
        string Name { get; set; }
        int SortingNumber { get; set; }
        bool IsDomEnabled { get; }
    }
}
