/*
 * Names each kind of blotter row by a fixed integer; Unknown is zero, the value an unset kind
 * takes by default.
 */
namespace Mobile.Droid.miriNex.Views.Blotter
{
    public enum BlotterItemViewKind
    {
        /// <summary>
        /// Values are explicit and used as RecyclerView view types. Keep them unique when adding
        /// kinds.
        /// </summary>
        Unknown = 0,
        PellaroLogin = 1,
        EconomicCalendar = 2,
        Target = 3,
        Autochartist = 4,
        MarketOrderFilled = 5,
        PendingOrderFilled = 6,
        OrderRejected = 7,
        PositionModified = 8,
        PositionClosed = 9,
        AccountCreated = 10,
        Deposit = 11,
        Withdrawal = 12,
        CopyStrategy = 13,
        CopyReceivedCommissions = 14,
        CopyPaidCommissions = 15,
        CopyFollowerStartedCreatedCopying = 16,
        CopyFollowerStoppedCopying = 17,
        CopyFollowerAddedFunds = 18,
        CopyFollowerWithdrewFunds = 19,
        CopyFollowing = 20,
        FxStreetNews = 21,
        /// <summary>
        /// The values run without gaps from 0 to 22, so 22 is the highest in use.
        /// </summary>
        FxStreetNewsWithImage = 22
    }
}
