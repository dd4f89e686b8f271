/*
 * Read-only blotter settings: whether the blotter is enabled, whether unknown items are shown, the
 * page size per request, and how many unshown items remain before another page is loaded. The
 * constructor performs no range checks, so zero or negative counts pass through unchanged.
 */
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Domain.Application.Configuration
{
    public class BlotterConfiguration
    {
        public BlotterConfiguration(bool isEnabled,
                                    bool showUnknownItems,
                                    int itemsPerRequest,
                                    int itemsLeftCountToLoadMore)
        {
            IsEnabled = isEnabled;
            ShowUnknownItems = showUnknownItems;
            ItemsPerRequest = itemsPerRequest;
            ItemsLeftCountToLoadMore = itemsLeftCountToLoadMore;
        }

        public bool IsEnabled { get; }
        public bool ShowUnknownItems { get; }
        public int ItemsPerRequest { get; }
        public int ItemsLeftCountToLoadMore { get; }
    }
}
