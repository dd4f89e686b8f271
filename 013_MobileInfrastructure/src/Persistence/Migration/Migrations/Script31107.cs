/*
 * In WatchListSymbolsRootMemento, sets to 0 the SymbolStatus of every symbol whose status is 12
 * and leaves all other symbols untouched. Nothing happens when the storage is missing or its
 * Symbols list is null or empty.
 */
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Persistence;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31107
    {
        private const int SymbolStateUnknown = 0;
        
        public static void UpdateDisabledForFrSymbolStateToUnknownState(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("WatchListSymbolsRootMemento", out var mementoStorage))
            {
                return;
            }

            var symbolsCollectionStorage = mementoStorage.GetEnumerableProperty("Symbols");

            if (symbolsCollectionStorage.IsNullOrEmpty())
            {
                return;
            }

            foreach (var symbolStorage in symbolsCollectionStorage)
            {
                // A symbol without a status is skipped; a stored status is unboxed as int and
                // compared with 12.
                if (!(symbolStorage["SymbolStatus"] is object symbolStatus) || (int) symbolStatus != 12)
                {
                    continue;
                }

                // The replacement value is the SymbolStateUnknown constant, 0.
                symbolStorage["SymbolStatus"] = SymbolStateUnknown;
            }
        }
    }
}
