namespace Mobile.Domain.Blotter.Events
{
	/// <summary>
	/// Unknown must stay 0 so that default values map to it. The other members take implicit
	/// sequential values, so insert new ones only at the end.
	/// </summary>
	public enum BlotterItemType
	{
		Unknown = 0,
		PellaroLogin,
		EconomicCalendar,
		Target,
		Autochartist,
		MarketOrderFilled,
		Deposit,
		PendingOrderFilled,
		OrderRejected,
		AccountCreated,
		Withdrawal,
		CopyStrategyProviderCreated,
		CopyStrategyProviderChanged,
		CopyStrategyProviderStopped,
		CopyStrategyProviderStarted,
		CopyStrategyProviderRemoved,
		CopyReceivedCommissions,
		CopyPaidCommissions,
		CopyFollowerCreatedCopying,
		CopyFollowerStartedCopying,
		CopyFollowerStoppedCopying,
		CopyFollowerAddedFunds,
		CopyFollowerWithdrewFunds,
		FinancialNewsWithImage,
		FinancialNews,
		CryptoNewsWithImage,
		CryptoNews,
		CopyFollowingStrategyProviderResumed,
		CopyFollowingStrategyProviderStopped,
		CopyFollowingStrategyProviderRemoved,
		CopyFollowingStarted,
		CopyFollowingStopped,
		PositionModified,
		PositionClosed,
		TradingCentralAlert
	}
}
