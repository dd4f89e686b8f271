/*
 * Holds four commission amounts (broker, partner, follower and total) for display. Each amount is
 * kept both as a decimal produced by a commission calculator and as a formatted string.
 * UpdateProperties runs a Commissions value through the calculator and then reformats every
 * string. A change in the deposit asset's digit count reformats the strings without recalculating
 * the amounts. The calculator is built once from the constructor's multiplier, and the digits
 * source is shared state whose Invalidated event this object listens to until Dispose.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.NotifyPropertyChanged;

namespace Common.ViewModels.Positions
{
    public class CommissionsViewModel : NotificationObject, ICommissionsViewModel
    {
        /// <summary>
        /// Built once in the constructor from the multiplier, and every Calculate call in
        /// UpdateProperties goes through this one instance.
        /// </summary>
        private readonly ICommissionCalculator _commissionCalculator;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        /// <summary>
        /// Protected so that overrides of FormatMoney can format with the same formatter as the
        /// base class.
        /// </summary>
        protected readonly IMoneyFormatter MoneyFormatter;
        private decimal _brokerCommission;
        /// <summary>
        /// The string fields start empty, but the constructor replaces them with the formatted zero
        /// amounts.
        /// </summary>
        private string _brokerCommissionString = string.Empty;
        private decimal _followerCommission;
        private string _followerCommissionString = string.Empty;
        private decimal _partnerCommission;
        private string _partnerCommissionString = string.Empty;

        private decimal _totalCommission;
        private string _totalCommissionsString = string.Empty;

        public CommissionsViewModel(int commissionMultiplier, 
                                    IMoneyFormatter moneyFormatter,
                                    IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
                                    ICommissionCalculatorFactory commissionCalculatorFactory)
        {
            MoneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _commissionCalculator = commissionCalculatorFactory.Create(commissionMultiplier);
            // Runs before any commissions are supplied, so the four strings show zero amounts at
            // the current digit count. In a subclass this calls its FormatMoney override before
            // the subclass constructor body has run.
            UpdateStringProperties();
            // Subscribed after the initial formatting. Until Dispose removes the handler, the
            // shared source holds a reference to this object through it.
            _depositAssetDigitsEagerValueSource.Invalidated += OnDepositAssetDigitsChanged;
        }

        public decimal BrokerCommission
        {
            get { return _brokerCommission; }
            private set
            {
                // Equal values return early, so repeated updates with unchanged amounts raise no
                // PropertyChanged. Every other property here follows the same pattern.
                if (_brokerCommission == value)
                {
                    return;
                }
                _brokerCommission = value;
                RaisePropertyChanged(() => BrokerCommission);
            }
        }

        public decimal PartnerCommission
        {
            get { return _partnerCommission; }
            private set
            {
                if (_partnerCommission == value)
                {
                    return;
                }
                _partnerCommission = value;
                RaisePropertyChanged(() => PartnerCommission);
            }
        }

        public decimal FollowerCommission
        {
            get { return _followerCommission; }
            private set
            {
                if (_followerCommission == value)
                {
                    return;
                }
                _followerCommission = value;
                RaisePropertyChanged(() => FollowerCommission);
            }
        }

        public decimal TotalCommission
        {
            get { return _totalCommission; }
            private set
            {
                if (_totalCommission == value)
                {
                    return;
                }
                _totalCommission = value;
                RaisePropertyChanged(() => TotalCommission);
            }
        }

        public string BrokerCommissionString
        {
            get { return _brokerCommissionString; }
            private set
            {
                if (_brokerCommissionString == value)
                {
                    return;
                }
                _brokerCommissionString = value;
                RaisePropertyChanged(() => BrokerCommissionString);
            }
        }

        public string PartnerCommissionString
        {
            get { return _partnerCommissionString; }
            private set
            {
                if (_partnerCommissionString == value)
                {
                    return;
                }
                _partnerCommissionString = value;
                RaisePropertyChanged(() => PartnerCommissionString);
            }
        }

        public string FollowerCommissionString
        {
            get { return _followerCommissionString; }
            private set
            {
                if (_followerCommissionString == value)
                {
                    return;
                }
                _followerCommissionString = value;
                RaisePropertyChanged(() => FollowerCommissionString);
            }
        }

        public string TotalCommissionsString
        {
            get { return _totalCommissionsString; }
            private set
            {
                if (_totalCommissionsString == value)
                {
                    return;
                }
                _totalCommissionsString = value;
                RaisePropertyChanged(() => TotalCommissionsString);
            }
        }

        /// <summary>
        /// Read on every format call, so the strings use the digit count that is current at
        /// formatting time.
        /// </summary>
        public int Digits => _depositAssetDigitsEagerValueSource.Value;

        /// <summary>
        /// The four amounts are set before reformatting because FormatMoney reads the properties,
        /// not the arguments. Note that the source's CopyTradingCommission field feeds
        /// FollowerCommission.
        /// </summary>
        public void UpdateProperties(Commissions commissions)
        {
            BrokerCommission = _commissionCalculator.Calculate(commissions.BrokerCommission);
            PartnerCommission = _commissionCalculator.Calculate(commissions.PartnerCommission);
            FollowerCommission = _commissionCalculator.Calculate(commissions.CopyTradingCommission);
            TotalCommission = _commissionCalculator.Calculate(commissions.TotalCommission);

            UpdateStringProperties();
        }

        /// <summary>
        /// The digit count changed but the amounts did not, so only the strings are rebuilt.
        /// </summary>
        private void OnDepositAssetDigitsChanged()
        {
            UpdateStringProperties();
        }

        /// <summary>
        /// Each string setter compares text, so a digits change that leaves all four strings the
        /// same raises no notifications.
        /// </summary>
        private void UpdateStringProperties()
        {
            BrokerCommissionString = FormatMoney(BrokerCommission);
            PartnerCommissionString = FormatMoney(PartnerCommission);
            FollowerCommissionString = FormatMoney(FollowerCommission);
            TotalCommissionsString = FormatMoney(TotalCommission);
        }

        /// <summary>
        /// Virtual hook used for all four strings. The base version formats with the current
        /// Digits.
        /// </summary>
        protected virtual string FormatMoney(decimal number)
        {
            return MoneyFormatter.FormatWithPrecision(number, Digits);
        }

        /// <summary>
        /// Only detaches from the digits source, and the calculator is not disposed here.
        /// </summary>
        public void Dispose()
        {
            _depositAssetDigitsEagerValueSource.Invalidated -= OnDepositAssetDigitsChanged;
        }
    }
}
