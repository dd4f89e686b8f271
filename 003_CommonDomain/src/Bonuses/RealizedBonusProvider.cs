/*
 * Reports the realized bonus as the sum of Value over the repository's bonus transactions that are
 * conversions. It recomputes on each call and caches nothing. Any change to the repository's items
 * raises RealizedBonusChanged so listeners can call it again. Dispose removes the repository
 * subscription.
 */
using System;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Repositories;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Bonuses
{
    [Export(InstanceKind.Single, typeof(IRealizedBonusProvider))]
    public class RealizedBonusProvider : IRealizedBonusProvider
    {
        /// <summary>
        /// constructor 
        /// </summary>
        public RealizedBonusProvider(IBonusTransactionRepository repository)
        {
            _repository = repository;
            _repository.Items.Changed += OnBonusTransactionsChanged;
        }

        void OnBonusTransactionsChanged()
        {
            RealizedBonusChanged.Raise();
        }

        /// <summary>
        /// calculates Realized bonus
        /// </summary>
        /// <returns>realized Bonus</returns>
        public decimal CalculateRealizedBonus()
        { 
            // For conversion values 10 and 5.5 plus a non-conversion 3, the result is 15.5. An
            // empty set gives 0.
            return _repository.Items.Where(transaction => transaction.IsConversion).Sum(transaction => transaction.Value);
        }

        /// <summary>
        /// realized bonus value has been changed
        /// </summary>
        public event Action RealizedBonusChanged;
        readonly IBonusTransactionRepository _repository;

        public void Dispose()
        {
            // This detaches the handler added in the constructor, so later repository changes stop
            // raising RealizedBonusChanged.
            _repository.Items.Changed -= OnBonusTransactionsChanged;
        }
    }
}
