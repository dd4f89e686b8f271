/*
 * Snapshot of the blotter filter for analytics. It holds one boolean per option, plus nullable
 * group values derived from those options. FromMutableFilter reads each option from the filter,
 * then computes each group with CalculateGroupValue. A group is true when all its options are on,
 * false when none are, and null when some are.
 */
using System.Linq;
using Common.Domain.Analytic.Events;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Blotter.Filter;

namespace Mobile.ViewModels.Blotter.Analytic.Events
{
	public class BlotterFilterAppliedAnalyticEvent : IAnalyticEvent
	{
		/// <summary>
		/// The nullable properties are group values; null means the group is partly selected.
		/// </summary>
		public bool? MarketAnalysisFilterValue { get; set; }

		public bool CalendarFilterValue { get; set; }

		public bool AutochartistFilterValue { get; set; }

		public bool TradingCentralFilterValue { get; set; }

		public bool FinancialNewsFilterValue { get; set; }

		public bool CryptoNewsFilterValue { get; set; }

		public bool? AllTradingAccountsFilterValue { get; set; }

		public bool? TradingEventsFilterValue { get; set; }

		public bool MarketOrderFilledFilterValue { get; set; }

		public bool PendingOrderFilledFilterValue { get; set; }

		public bool PositionModifiedFilterValue { get; set; }

		public bool PositionClosedFilterValue { get; set; }

		public bool PendingOrderRejectedFilterValue { get; set; }

		public bool? TransactionsFilterValue { get; set; }

		public bool DepositFilterValue { get; set; }

		public bool WithdrawalFilterValue { get; set; }

		public bool? CopyEventsFilterValue { get; set; }

		public bool InvestorAlertsFilterValue { get; set; }

		public bool ProviderAlertsFilterValue { get; set; }

		public bool? PellaroEventsFilterValue { get; set; }

		public bool LoginFilterValue { get; set; }

		public bool AccountCreatedFilterValue { get; set; }

		/// <summary>
		/// Reads the filter the way the filter screen shows it: each option is on while none of its
		/// item types is excluded (the same type sets as FilterGroupViewModelCollectionFactory),
		/// and each group value is computed from its options by CalculateGroupValue.
		/// </summary>
		public static BlotterFilterAppliedAnalyticEvent FromMutableFilter(IMutableFilter filter)
		{
			// Uses the same GetTypeOptionValue call as TypeFilterOption, so the reported value
			// matches what that option shows for the same item types.
			bool IsOn(params BlotterItemType[] itemTypes) => filter.GetTypeOptionValue(itemTypes);

			var analyticEvent = new BlotterFilterAppliedAnalyticEvent
			{
				CalendarFilterValue = IsOn(BlotterItemType.EconomicCalendar),
				AutochartistFilterValue = IsOn(BlotterItemType.Autochartist),
				TradingCentralFilterValue = IsOn(BlotterItemType.TradingCentralAlert),
				FinancialNewsFilterValue = IsOn(BlotterItemType.FinancialNews, BlotterItemType.FinancialNewsWithImage),
				CryptoNewsFilterValue = IsOn(BlotterItemType.CryptoNews, BlotterItemType.CryptoNewsWithImage),

				MarketOrderFilledFilterValue = IsOn(BlotterItemType.MarketOrderFilled),
				PendingOrderFilledFilterValue = IsOn(BlotterItemType.PendingOrderFilled),
				PositionModifiedFilterValue = IsOn(BlotterItemType.PositionModified),
				PositionClosedFilterValue = IsOn(BlotterItemType.PositionClosed),
				PendingOrderRejectedFilterValue = IsOn(BlotterItemType.OrderRejected),

				DepositFilterValue = IsOn(BlotterItemType.Deposit),
				WithdrawalFilterValue = IsOn(BlotterItemType.Withdrawal),

				ProviderAlertsFilterValue = IsOn(FilterGroupViewModelCollectionFactory.CopyStrategyItemTypes),
				InvestorAlertsFilterValue = IsOn(FilterGroupViewModelCollectionFactory.CopyInvestmentItemTypes),

				LoginFilterValue = IsOn(BlotterItemType.PellaroLogin),
				AccountCreatedFilterValue = IsOn(BlotterItemType.AccountCreated)
			};

			// Group values are assigned after the initializer because they read the option
			// properties it has just set.
			analyticEvent.MarketAnalysisFilterValue = CalculateGroupValue(analyticEvent.CalendarFilterValue,
				analyticEvent.AutochartistFilterValue,
				analyticEvent.TradingCentralFilterValue,
				analyticEvent.FinancialNewsFilterValue,
				analyticEvent.CryptoNewsFilterValue);

			// The accounts group has no per-account property. It is derived from each filter
			// account's enability, looked up by trader login. With no accounts, the empty array
			// gives false.
			analyticEvent.AllTradingAccountsFilterValue = CalculateGroupValue(filter.FilterAccounts
				.Select(account => filter.GetAccountEnability(account.TraderLogin))
				.ToArray());

			analyticEvent.TradingEventsFilterValue = CalculateGroupValue(analyticEvent.MarketOrderFilledFilterValue,
				analyticEvent.PendingOrderFilledFilterValue,
				analyticEvent.PositionModifiedFilterValue,
				analyticEvent.PositionClosedFilterValue,
				analyticEvent.PendingOrderRejectedFilterValue);

			analyticEvent.TransactionsFilterValue = CalculateGroupValue(analyticEvent.DepositFilterValue,
				analyticEvent.WithdrawalFilterValue);

			analyticEvent.CopyEventsFilterValue = CalculateGroupValue(analyticEvent.ProviderAlertsFilterValue,
				analyticEvent.InvestorAlertsFilterValue);

			analyticEvent.PellaroEventsFilterValue = CalculateGroupValue(analyticEvent.LoginFilterValue,
				analyticEvent.AccountCreatedFilterValue);

			return analyticEvent;
		}

		/// <summary>
		/// Example: (true, false, true) has 2 of 3 options on, so it gives null; (true, true) gives
		/// true; (false, false) gives false.
		/// </summary>
		private static bool? CalculateGroupValue(params bool[] groupOptionsValues)
		{
			var trueOptionsCount = groupOptionsValues.Count(option => option);

			// The zero check runs first, so an empty array yields false rather than true.
			if (trueOptionsCount == 0)
				return false;

			if (trueOptionsCount == groupOptionsValues.Length)
				return true;

			return null;
		}
	}
}
