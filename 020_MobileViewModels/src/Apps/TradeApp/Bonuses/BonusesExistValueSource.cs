/*
 * Answers whether any bonus transactions exist, as one shared value that is recomputed whenever
 * its source may have changed. The value is read live from the repository, and the constructor
 * hooks the repository's ready, loading and item-change notifications to Invalidate so that
 * listeners refresh. Dispose removes exactly those three hooks.
 */
using System.Linq;
using Common.Domain.Bonuses;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    [Export(InstanceKind.Single, typeof (IBonusesExistValueSource))]
    public class BonusesExistValueSource : AbstractValueSource<bool>,
        IBonusesExistValueSource, IRepositoryItemsChangedEventListener
    {
        #region Fields

        private readonly IBonusTransactionRepository _bonusTransactionRepository;

        #endregion


        #region Constructors

        public BonusesExistValueSource(IBonusTransactionRepository bonusTransactionRepository) :
            base(ThreadKind.NotImportant)
        {
            _bonusTransactionRepository = bonusTransactionRepository;

            // The ready and loading flags both affect the answer, so each change marks the value
            // as stale.
            _bonusTransactionRepository.IsReadyChanged += Invalidate;
            _bonusTransactionRepository.IsLoadingChanged += Invalidate;


            // Registers this object for item changes; OnCollectionChanged then handles each
            // notification.
            _bonusTransactionRepository.Items.ChangedEvent.AddListener(this, true);
        }

        #endregion


        #region Properties

        public override bool Value
        {
            // Stays false while the repository is not ready, even if it already holds items.
            get { return _bonusTransactionRepository.IsReady && _bonusTransactionRepository.Items.Any(); }
        }

        #endregion


        #region Interface Implementations

        #region IRepositoryItemsChangedEventListener

        public void OnCollectionChanged()
        {
            Invalidate();
        }

        #endregion

        #endregion


        #region IDisposable

        /// <summary>
        /// Mirrors the constructor, removing each subscription so the repository no longer
        /// references this object.
        /// </summary>
        public void Dispose()
        {
            _bonusTransactionRepository.IsReadyChanged -= Invalidate;
            _bonusTransactionRepository.IsLoadingChanged -= Invalidate;
            _bonusTransactionRepository.Items.ChangedEvent.RemoveListener(this);
        }

        #endregion
    }
}
