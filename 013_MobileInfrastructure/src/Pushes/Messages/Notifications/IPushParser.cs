/*
 * Read-only view of the fields parsed from one push, grouped by topic. The groups are trade and
 * order details, margin call and price alert data, and deposit and withdrawal data. Campaign texts
 * and links, and position and deal ids, follow. Boolean members named Is...Received sit beside the
 * optional fields they relate to.
 */
using Common.Domain.Trade;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
	public interface IPushParser
	{
		/// <summary>
		/// Nullable, so a push without an account login has no value here.
		/// </summary>
		int? AccountLogin { get; }
		string AccountType { get; }
		string TradeSide { get; }
		string SymbolName { get; }
		bool IsPartialClose { get; }
		string ExecutedVolume { get; }
		string ClosePrice { get; }
		string FilledQuantity { get; }
		string SymbolMeasurementUnits { get; }
		string EntryPrice { get; }
		string LimitPrice { get; }
		string StopPrice { get; }
		bool IsOrderTypeReceived { get; }
		OrderType OrderType { get; }

		string CallName { get; }
		string MarginLevelThreshold { get; }
		string ReachedTime { get; }
		bool IsAlertMessageReceived { get; }
		string AlertMessage { get; }
		string QuoteType { get; }
		string Price { get; }
		string AlertTime { get; }

		string DepositWithdrawalType { get; }
		string DepositAssetName { get; }
		string Amount { get; }
		bool IsDepositType { get; }

		string MixpanelMessage { get; }
		bool IsMixpanelTitleReceived { get; }
		string MixpanelTitle { get; }
		bool IsCTATitleReceived { get; }
		string CTATitle { get; }
		bool IsMixpanelRelativeLinkReceived { get; }
		string MixpanelRelativeLink { get; }
		long PositionId { get; }
		long DealId { get; }
    }
}
