/*
 * Formats the money figures of a position from its deals for display. The constructor computes
 * every figure once. When at least one deal closes the position, swap, commissions, and gross and
 * net profit are summed over all deals; otherwise each is a formatted zero. Values use the deposit
 * asset's digits as read at that moment and are never updated afterwards. Only the deposit asset
 * name stays live, through a value source wrapper that Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.NotifyPropertyChanged;
using Common.ViewModels.ValueSources;

namespace Common.ViewModels.Positions
{
    internal sealed class ProfitViewModel : NotificationObject, IProfitViewModel
    {
        #region Fields

        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;

        #endregion

        #region Constructors

        public ProfitViewModel(
            IMoneyFormatter moneyFormatter, 
            IEnumerable<Domain.Deals.IBaseDeal> deals, 
            IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource, 
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
        {
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            // Copied to an array because the deals are enumerated once for Any and seven times for
            // the sums. A lazy sequence would otherwise be re-run each time.
            var dealsArray = deals.ToArray();
            _moneyFormatter = moneyFormatter;

            // The sums include every deal, not only closing ones. For example, an opening deal
            // with commission 2 and a closing deal with commission 3 give a TotalCommission
            // formatted from 5.
            if (dealsArray.Any(d => d.PositionImpact == Domain.Deals.PositionImpact.Closing))
            {
                Swap = FormatAsMoney(dealsArray.Sum(deal => deal.Swap));
                TotalCommission = FormatAsMoney(dealsArray.Sum(deal => deal.Commissions.TotalCommission));
                BrokerCommission = FormatAsMoney(dealsArray.Sum(deal => deal.Commissions.BrokerCommission));
                FollowerCommission = FormatAsMoney(dealsArray.Sum(deal => deal.Commissions.CopyTradingCommission));
                PartnerCommission = FormatAsMoney(dealsArray.Sum(deal => deal.Commissions.PartnerCommission));

                GrossProfit = FormatAsMoney(dealsArray.Sum(deal => deal.GrossProfit));
                NetProfit = FormatAsMoney(dealsArray.Sum(deal => deal.NetProfit));
            }
            else
            {
                // default(decimal) is 0, so a position with no closing deal, or with no deals at
                // all, shows zero for every figure.
                var zeroAsMoney = FormatAsMoney(default(decimal));
                Swap = zeroAsMoney;
                TotalCommission = zeroAsMoney;
                BrokerCommission = zeroAsMoney;
                FollowerCommission = zeroAsMoney;
                PartnerCommission = zeroAsMoney;
                GrossProfit = zeroAsMoney;
                NetProfit = zeroAsMoney;
            }

            DepositAssetDisplayName = new ValueSourceViewModel<string>(depositAssetNameEagerValueSource);
        }

        #endregion

        #region Properties

        public string BrokerCommission { get; }

        public string FollowerCommission { get; }

        public string PartnerCommission { get; }

        public string TotalCommission { get; }

        public string Swap { get; }

        public string GrossProfit { get; }

        public string NetProfit { get; }

        public IValueSourceViewModel<string> DepositAssetDisplayName { get; }

        #endregion

        #region Private methods

        /// <summary>
        /// A null value is shown as zero. The precision is read from the digits value source on
        /// each call.
        /// </summary>
        private string FormatAsMoney(Decimal? value)
        {
            return _moneyFormatter.FormatWithPrecision(value ?? 0, _depositAssetDigitsEagerValueSource.Value);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            DepositAssetDisplayName.Dispose();
        }

        #endregion
    }
}
