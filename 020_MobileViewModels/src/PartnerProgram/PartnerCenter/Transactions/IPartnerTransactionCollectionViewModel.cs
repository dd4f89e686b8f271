/*
 * Exposes a disposable tab that lists partner transactions as transaction view models from the
 * common trade watch layer, plus a loading status view model.
 */
using System;
using System.Collections.Generic;
using Common.ViewModels.TradeWatch.Transactions;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions
{
    public interface IPartnerTransactionCollectionViewModel : IDisposable, ITabViewModel
    {
        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        IEnumerable<ITransactionViewModel> Transactions { get; }
    }
}
