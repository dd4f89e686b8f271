/*
 * Decides which symbols pass a text search and raises Changed when the search text actually
 * changes, for listeners such as the find page.
 */
using System;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    [Export(InstanceKind.PerDependency, typeof(ILightSymbolsFilter), typeof(IRepositoryItemsFilter<ILightSymbol>))]
    public class LightSymbolsFilter : ILightSymbolsFilter
    {
        private string _text;
        private string _lowerCaseTextWithoutSlashes;


        public string Text
        {
            get => _text;
            set
            {
                // Same-value assignments return early, so Changed fires only on real changes.
                if (_text == value)
                    return;

                _text = value;
                // The normalized text is cached so each per-item check reuses it; null text stays
                // null.
                _lowerCaseTextWithoutSlashes = _text?.ToLower().RemoveSlashes();

                Changed.Raise();
            }
        }

        public bool MatchesTheFilter(ILightSymbol item)
        {
            // Null or empty text passes every symbol.
            if (string.IsNullOrEmpty(Text))
                return true;

            var symbolName = item.Name;

            // The name goes through the same ToLower and RemoveSlashes step as the text, while
            // description and tags use the raw text case-insensitively, so "usd" matches a name
            // USDJPY and a description containing "USD".
            return symbolName.ToLower().RemoveSlashes().Contains(_lowerCaseTextWithoutSlashes) ||
                   item.Description.CaseInsensitiveContains(Text) ||
                   item.Tags.CaseInsensitiveContains(Text);
        }

        public event Action Changed;
    }
}
