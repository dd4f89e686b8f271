/*
 * Holds the broker, partner and copy-trading parts of a trade's commission; TotalCommission is
 * their sum, recomputed on each read. Only BrokerCommission can change after construction, and the
 * copy constructor takes a snapshot of another instance's values.
 */
namespace Common.Domain.Trade
{
    public class Commissions
    {
        public Commissions(decimal brokerCommission, decimal partnerCommission, decimal copyTradingCommission, bool? isCopyTradingCommissionInner = null)
        {
            BrokerCommission = brokerCommission;
            PartnerCommission = partnerCommission;
            CopyTradingCommission = copyTradingCommission;
            IsCopyTradingCommissionInner = isCopyTradingCommissionInner;
        }

        public Commissions(Commissions commissions)
            : this(commissions.BrokerCommission, commissions.PartnerCommission, commissions.CopyTradingCommission, commissions.IsCopyTradingCommissionInner)
        {
        }

        public decimal BrokerCommission { get; set; }

        public decimal PartnerCommission { get; }

        public decimal CopyTradingCommission { get; }

        /// <summary>
        /// Optional flag that stays null unless provided; it plays no part in TotalCommission.
        /// </summary>
        public bool? IsCopyTradingCommissionInner { get; }

        public decimal TotalCommission => BrokerCommission + PartnerCommission + CopyTradingCommission;
    }
}
