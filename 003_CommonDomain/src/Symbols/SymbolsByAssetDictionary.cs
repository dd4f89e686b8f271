/*
 * Indexes symbols by base asset and then by quote asset in a nested dictionary, so each pair holds
 * at most one symbol. Adding another symbol with the same pair replaces the first one.
 * ContainsSymbol checks only the asset pair, not whether the stored symbol is the same instance.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols
{
	public class SymbolsByAssetDictionary<TSymbol>
		where TSymbol : ISymbol
	{
		private readonly Dictionary<IAsset, Dictionary<IAsset, TSymbol>> _symbolsByBaseAndQuoteAsset =
			new Dictionary<IAsset, Dictionary<IAsset, TSymbol>>();

		public void Clear()
		{
			_symbolsByBaseAndQuoteAsset.Clear();
		}

		public bool ContainsSymbol(TSymbol symbol)
		{
			return TryGetSymbol(symbol.BaseAsset, symbol.QuoteAsset, out _);
		}

		public void Add(TSymbol symbol)
		{
			_symbolsByBaseAndQuoteAsset
				.GetOrCreateItem(symbol.BaseAsset)
				[symbol.QuoteAsset] = symbol;
		}

		public bool TryGetSymbol(IAsset baseAsset, IAsset quoteAsset, out TSymbol symbol)
		{
			return _symbolsByBaseAndQuoteAsset
			       .GetOrCreateItem(baseAsset)
			       .TryGetValue(quoteAsset, out symbol);
		}
	}
}
