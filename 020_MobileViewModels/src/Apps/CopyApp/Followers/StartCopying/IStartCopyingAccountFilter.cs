/*
 * Filters trader account repository items and must be disposed by its holder, adding no members
 * itself.
 */
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    public interface IStartCopyingAccountFilter : Common.Domain.Repositories.Collections.Filtering.IRepositoryItemsFilter<Common.Domain.CId.Account.ICIdTraderAccount>, IDisposable
    {
    }
}
