/*
 * Text filter over symbols: a symbol passes when its name contains the search text, compared
 * case-insensitively after RemoveSlashes on both sides. Null or empty text lets every symbol pass.
 * Changed is raised only when the text value changes.
 */
using System;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolModelFilter))]
    public class SymbolModelFilter : ISymbolModelFilter, IRepositoryItemsFilter<ISymbol>
    {
        private string _text;

        #region ISymbolModelFilter Members

        public event Action Changed;

        public string Text
        {
            get => _text;

            set
            {
                if (_text == value)
                {
                    return;
                }

                _text = value;
                Changed.Raise();
            }
        }

        public bool MatchesTheFilter(ISymbol item)
        {
            // Both sides are lowercased and passed through RemoveSlashes, so typing "ab" matches a
            // name containing "AB". Text that becomes empty after this step matches every symbol.
            var symbolModelName = item.Name.ToLower().RemoveSlashes();

            var textToSelect = Text?.ToLower().RemoveSlashes();

            return string.IsNullOrEmpty(textToSelect) || symbolModelName.Contains(textToSelect);
        }

        #endregion
    }
}
