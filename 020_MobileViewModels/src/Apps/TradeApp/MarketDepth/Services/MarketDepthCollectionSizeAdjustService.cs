/*
 * Grows or shrinks the list of market depth rows to a wanted length on the main thread and reuses
 * rows that already exist. New rows come from the row factory for the given symbol and are
 * appended at the end. Surplus rows are cut from the end, so the remaining rows keep their
 * positions and their bid and ask parts.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using static Core.Framework.Extension.Extensions.CollectionExtensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services
{
    [Export(InstanceKind.Single, typeof(IMarketDepthCollectionSizeAdjustService))]
    public class MarketDepthCollectionSizeAdjustService : IMarketDepthCollectionSizeAdjustService
    {
        private readonly IMarketDepthItemViewModelFactory _marketDepthItemViewModelFactory;

        public MarketDepthCollectionSizeAdjustService(IMarketDepthItemViewModelFactory marketDepthItemViewModelFactory)
        {
            ThreadAssert.IsMain();
            _marketDepthItemViewModelFactory = marketDepthItemViewModelFactory;
        }

        public void AdjustCollectionCapacity(ISymbol symbol, ObservableCollection<IMarketDepthItemViewModel> items, int desiredLength)
        {
            ThreadAssert.IsMain();

            var currentLength = items.Count;
            // Equal lengths leave the list untouched, so a refresh with the same number of levels
            // keeps every existing row object.
            if (currentLength == desiredLength)
            {
                return;
            }

            // Zero empties the list in one Clear call rather than going through the range removal
            // below.
            if (desiredLength == 0)
            {
                items.Clear();
                return;
            }

            if (currentLength < desiredLength)
            {
                AddMissingItems(symbol, items, desiredLength, currentLength);
                return;
            }

            if (currentLength > desiredLength)
            {
                RemoveUnnecessaryItems(items, desiredLength, currentLength);
            }
        }

        private void AddMissingItems(ISymbol symbol, ObservableCollection<IMarketDepthItemViewModel> items, int desiredLength, int currentLength)
        {
            // For example, 3 rows with 7 wanted gives 4 new rows at indices 3 to 6.
            var itemsToAdd = desiredLength - currentLength;

            for (var i = 0; i < itemsToAdd; i++)
            {
                var marketDepthItemViewModel = _marketDepthItemViewModelFactory.Create(symbol);
                items.Add(marketDepthItemViewModel);
            }
        }

        private static void RemoveUnnecessaryItems(ObservableCollection<IMarketDepthItemViewModel> items, int desiredLength, int currentLength)
        {
            // For example, 7 rows with 3 wanted copies rows 3 to 6 into a separate list and then
            // removes them, so the collection is not changed while it is being enumerated.
            var itemsToRemove = items.Skip(desiredLength).Take(currentLength - desiredLength).ToList();
            items.RemoveRange(itemsToRemove);
        }
    }
}
