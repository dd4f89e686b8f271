/*
 * Keeps an observable list of market depth rows for one symbol in step with the repository's ask
 * and bid books, checking on each entry point that it runs on the main thread. The repository's
 * IsReadyChanged event and each book's update and clear events all lead to RefreshData. That
 * method either rebuilds the rows from sorted quotes or drops the books and empties the list. A
 * rebuild first resizes the list through the size adjust service and then fills it through the
 * update service. This order matters because the update service writes only into rows that already
 * exist. The view reads the list through a UI thread wrapper created once in the constructor.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.ViewModels.Extensions;
using Core.Container.Attributes;
using static Core.Framework.Extension.Extensions.CollectionExtensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    [Export(InstanceKind.PerDependency, typeof(IMarketDepthItemsCollectionViewModel))]
    public class MarketDepthItemsCollectionViewModel : ViewModel, IMarketDepthItemsCollectionViewModel
    {
        /// <summary>
        /// When set, the list keeps this many rows whatever the quote count is, and the update
        /// service hides the row halves that have no quote; when null, the row count follows the
        /// longer side.
        /// </summary>
        private readonly int? _fixedNumberOfRows;
        private readonly ObservableCollection<IMarketDepthItemViewModel> _observableCollection = new ObservableCollection<IMarketDepthItemViewModel>();
        private readonly IMobileThreadSafeField<bool> _isEmpty;
        private readonly IMarketDepthCollectionSizeAdjustService _marketDepthCollectionSizeAdjustService;
        private readonly IMarketDepthCollectionUpdateService _marketDepthCollectionUpdateService;
        private readonly ISymbol _symbolModel;
        private readonly UIThreadCollection<IMarketDepthItemViewModel> _uiThreadCollection;

        private IMarketDepthModel _askMarketDepthModel;
        private IMarketDepthModel _bidMarketDepthModel;
        private IMarketDepthRepository _marketDepthRepository;

        public MarketDepthItemsCollectionViewModel(ISymbol symbolModel, IMarketDepthRepository marketDepthRepository,
            IMarketDepthCollectionSizeAdjustService marketDepthCollectionSizeAdjustService,
            IMarketDepthCollectionUpdateService marketDepthCollectionUpdateService, int? fixedNumberOfRows = null)
        {
            ThreadAssert.IsMain();
            _symbolModel = symbolModel;
            _marketDepthRepository = marketDepthRepository;
            _marketDepthCollectionSizeAdjustService = marketDepthCollectionSizeAdjustService;
            _marketDepthCollectionUpdateService = marketDepthCollectionUpdateService;
            _fixedNumberOfRows = fixedNumberOfRows;
            _uiThreadCollection = _observableCollection.AsUIThreadCollection();

            // Starts true and stays true while the repository is not ready, because only
            // RecalculateMarketDepthCollection assigns IsEmpty.
            _isEmpty = MobileThreadSafeFields.CreateMutable(this, true);

            // The subscription comes before the first refresh so that a later readiness change
            // triggers a rebuild or a clear; the direct call handles a repository that is already
            // ready.
            _marketDepthRepository.IsReadyChanged += RefreshData;
            RefreshData();
        }

        public IUIThreadCollection<IMarketDepthItemViewModel> UIThreadCollection => _uiThreadCollection;

        public bool IsEmpty
        {
            get => _isEmpty.Get();
            private set => _isEmpty.Set(value, nameof(IsEmpty));
        }

        private void RefreshData()
        {
            ThreadAssert.IsMain();
            if (_marketDepthRepository.IsReady)
            {
                RecalculateMarketDepthCollection();
            }
            else
            {
                CleanMarketDepthCollection();
            }
        }

        private void RecalculateMarketDepthCollection()
        {
            // The books are fetched lazily on the first ready refresh and set back to null by the
            // clean step. After the repository goes not ready and then ready again, fresh books
            // are fetched and subscribed to again.
            if (_askMarketDepthModel == null || _bidMarketDepthModel == null)
            {
                InitMarketDepthModels();
            }

            // Asks are ordered lowest price first and bids highest price first, so index 0 on each
            // side is the best quote and row i pairs the i-th level of both sides. For example,
            // asks 1.3, 1.1, 1.2 become 1.1, 1.2, 1.3.
            var askMarketDepthModels = _askMarketDepthModel.MarketDepthItems.OrderBy(model => model.Price).ToList();
            var bidMarketDepthModels = _bidMarketDepthModel.MarketDepthItems.OrderByDescending(model => model.Price).ToList();
            // The longer side sets the row count: 5 asks and 3 bids give 5 rows, and the bid half
            // of rows 3 and 4 is hidden.
            var count = Math.Max(askMarketDepthModels.Count, bidMarketDepthModels.Count);

            IsEmpty = count == 0;
            // A fixed row count overrides the quote count, so IsEmpty can be true while the list
            // still holds hidden rows.
            var desiredLength = _fixedNumberOfRows ?? count;
            _marketDepthCollectionSizeAdjustService.AdjustCollectionCapacity(_symbolModel, _observableCollection, desiredLength);
            _marketDepthCollectionUpdateService.RefreshCollectionWithNewData(_observableCollection, askMarketDepthModels, bidMarketDepthModels);
        }

        private void InitMarketDepthModels()
        {
            _askMarketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(_symbolModel, MarketDepthQuoteType.Ask);
            _bidMarketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(_symbolModel, MarketDepthQuoteType.Bid);

            // Update and clear events both re-enter RefreshData, which checks repository readiness
            // again before rebuilding.
            _askMarketDepthModel.MarketDepthUpdated += RefreshData;
            _askMarketDepthModel.MarketDepthCleared += RefreshData;
            _bidMarketDepthModel.MarketDepthUpdated += RefreshData;
            _bidMarketDepthModel.MarketDepthCleared += RefreshData;
        }

        private void CleanMarketDepthCollection()
        {
            // The null checks let this run both when readiness drops and from Dispose, even if the
            // books were never fetched.
            if (_askMarketDepthModel != null)
            {
                _askMarketDepthModel.MarketDepthUpdated -= RefreshData;
                _askMarketDepthModel.MarketDepthCleared -= RefreshData;
                _askMarketDepthModel = null;
            }

            if (_bidMarketDepthModel != null)
            {
                _bidMarketDepthModel.MarketDepthUpdated -= RefreshData;
                _bidMarketDepthModel.MarketDepthCleared -= RefreshData;
                _bidMarketDepthModel = null;
            }

            // Clearing removes the rows outright, whereas a refresh with zero quotes and a fixed
            // row count keeps the rows and only hides them.
            _observableCollection.Clear();
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();
            // The readiness handler is removed before cleaning so that no readiness event can
            // rebuild rows during teardown; the UI thread wrapper is disposed last, after the list
            // it wraps has been emptied.
            _marketDepthRepository.IsReadyChanged -= RefreshData;
            _marketDepthRepository = null;
            _isEmpty.Dispose();

            CleanMarketDepthCollection();
            _uiThreadCollection.Dispose();
        }
    }
}
