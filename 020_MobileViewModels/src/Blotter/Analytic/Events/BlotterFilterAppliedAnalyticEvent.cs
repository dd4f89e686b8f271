using System.Linq;
using Common.Domain.Analytic.Events;

namespace Mobile.ViewModels.Blotter.Analytic.Events
{
	public class BlotterFilterAppliedAnalyticEvent : IAnalyticEvent
	{
		/// <summary>
		/// Nullable values are group values: true when all options in the group are on, false when
		/// none are, null when mixed.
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
		/// Example: {true, true} gives true, {false, false} gives false, {true, false} gives null.
		/// An empty array gives false, because the zero-count check runs before the length check.
		/// </summary>
		private static bool? CalculateGroupValue(params bool[] groupOptionsValues)
		{
			var trueOptionsCount = groupOptionsValues.Count(option => option);

			if (trueOptionsCount == 0)
				return false;

			if (trueOptionsCount == groupOptionsValues.Length)
				return true;

			return null;
		}
	}
}
