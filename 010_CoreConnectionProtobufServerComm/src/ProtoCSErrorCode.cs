/*
 * Lists the error codes a server can return, as a protobuf-net enum. The codes cover funds and
 * rights, authentication, positions and orders, trading parameters, symbols and deals,
 * subscriptions, introducing brokers, deposit currencies, bonuses, maintenance, connection limits
 * and holidays. Each member's ProtoEnum Name equals its own identifier, so the schema and text
 * forms match the C# names. Protobuf writes the integer values on the wire, so a peer decodes a
 * code by its number. Renumbering a member, or reusing a number for a different meaning, changes
 * what every existing peer reads.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// ProtoContract on the enum lets protobuf-net map it by the declared values below.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoCSErrorCode
	{
		/// <summary>
		/// Numbering starts at 1, so no member has the value 0. A freshly created field of this
		/// type therefore holds a value that no case label in this enum matches.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_MONEY")]
		NOT_ENOUGH_MONEY = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_RIGHTS")]
		NOT_ENOUGH_RIGHTS = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"AUTHENTICATION_FAILED")]
		AUTHENTICATION_FAILED = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_NOT_FOUND")]
		POSITION_NOT_FOUND = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_LOCKED")]
		POSITION_LOCKED = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"CHANGE_BALANCE_BAD_AMOUNT")]
		CHANGE_BALANCE_BAD_AMOUNT = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"NO_QUOTES")]
		NO_QUOTES = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"TRADING_DISABLED")]
		TRADING_DISABLED = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"TRADING_NOT_ALLOWED")]
		TRADING_NOT_ALLOWED = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"TRADING_BAD_VOLUME")]
		TRADING_BAD_VOLUME = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"TRADER_NOT_FOUND")]
		TRADER_NOT_FOUND = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"TRADER_GROUP_NOT_FOUND")]
		TRADER_GROUP_NOT_FOUND = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"RECONCILIATION_IN_PROGRESS")]
		RECONCILIATION_IN_PROGRESS = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"ALREADY_LOGGED_IN")]
		ALREADY_LOGGED_IN = 14,
		/// <summary>
		/// Value 15 is not used: ALREADY_LOGGED_IN is 14 and this member is 16. A received 15
		/// matches no named member, and a switch over this enum has no case for it. Apart from
		/// that, the values run without gaps from 1 to 14 and from 16 to 73.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"TOO_MANY_POSITIONS")]
		TOO_MANY_POSITIONS = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"ORDER_NOT_FOUND")]
		ORDER_NOT_FOUND = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"TRADING_BAD_STOPS")]
		TRADING_BAD_STOPS = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"ALREADY_DELETED")]
		ALREADY_DELETED = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"WRONG_LEVERAGE")]
		WRONG_LEVERAGE = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"TRADING_BAD_EXPIRATION_DATE")]
		TRADING_BAD_EXPIRATION_DATE = 21,
		[global::ProtoBuf.ProtoEnum(Name=@"ALREADY_SUBSCRIBED")]
		ALREADY_SUBSCRIBED = 22,
		[global::ProtoBuf.ProtoEnum(Name=@"REQUEST_FREQUENCY_EXCEEDED")]
		REQUEST_FREQUENCY_EXCEEDED = 23,
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_NOT_OPEN")]
		POSITION_NOT_OPEN = 24,
		[global::ProtoBuf.ProtoEnum(Name=@"WRONG_TIME_SEQUENCE")]
		WRONG_TIME_SEQUENCE = 25,
		[global::ProtoBuf.ProtoEnum(Name=@"FORBID_WITH_TRADING_ENABLED")]
		FORBID_WITH_TRADING_ENABLED = 26,
		[global::ProtoBuf.ProtoEnum(Name=@"INCORRECT_POSITION_ID")]
		INCORRECT_POSITION_ID = 27,
		[global::ProtoBuf.ProtoEnum(Name=@"TRADER_HAS_POSITIONS")]
		TRADER_HAS_POSITIONS = 28,
		[global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN_LIQIDITY_FEED")]
		UNKNOWN_LIQIDITY_FEED = 29,
		[global::ProtoBuf.ProtoEnum(Name=@"ASSET_CLASS_ALREADY_EXIST")]
		ASSET_CLASS_ALREADY_EXIST = 30,
		[global::ProtoBuf.ProtoEnum(Name=@"ASSET_CLASS_IS_NOT_EMPTY")]
		ASSET_CLASS_IS_NOT_EMPTY = 31,
		[global::ProtoBuf.ProtoEnum(Name=@"TRADING_BAD_PRICES")]
		TRADING_BAD_PRICES = 32,
		[global::ProtoBuf.ProtoEnum(Name=@"UNABLE_TO_FORWARD_COMMAND")]
		UNABLE_TO_FORWARD_COMMAND = 33,
		[global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN_SYMBOL")]
		UNKNOWN_SYMBOL = 34,
		[global::ProtoBuf.ProtoEnum(Name=@"INCORRECT_BOUNDARIES")]
		INCORRECT_BOUNDARIES = 35,
		[global::ProtoBuf.ProtoEnum(Name=@"SYMBOL_NOT_FOUND")]
		SYMBOL_NOT_FOUND = 36,
		[global::ProtoBuf.ProtoEnum(Name=@"DEAL_NOT_FOUND")]
		DEAL_NOT_FOUND = 37,
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_CONCURRENT_CHANGE")]
		POSITION_CONCURRENT_CHANGE = 38,
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_INTRODUCING_BROKER")]
		NOT_INTRODUCING_BROKER = 39,
		[global::ProtoBuf.ProtoEnum(Name=@"INTRODUCING_BROKER_CYCLE")]
		INTRODUCING_BROKER_CYCLE = 40,
		[global::ProtoBuf.ProtoEnum(Name=@"UNABLE_TO_CANCEL_ORDER")]
		UNABLE_TO_CANCEL_ORDER = 41,
		[global::ProtoBuf.ProtoEnum(Name=@"UNABLE_TO_AMEND_ORDER")]
		UNABLE_TO_AMEND_ORDER = 42,
		[global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN_DEPOSIT_CURRENCY")]
		UNKNOWN_DEPOSIT_CURRENCY = 43,
		[global::ProtoBuf.ProtoEnum(Name=@"DEPOSIT_CURRENCY_NOT_ALLOWED")]
		DEPOSIT_CURRENCY_NOT_ALLOWED = 44,
		[global::ProtoBuf.ProtoEnum(Name=@"SHORT_SELLING_NOT_ALLOWED")]
		SHORT_SELLING_NOT_ALLOWED = 45,
		[global::ProtoBuf.ProtoEnum(Name=@"CHANGE_BONUS_BAD_AMOUNT")]
		CHANGE_BONUS_BAD_AMOUNT = 46,
		[global::ProtoBuf.ProtoEnum(Name=@"SERVER_IS_UNDER_MAINTENANCE")]
		SERVER_IS_UNDER_MAINTENANCE = 47,
		[global::ProtoBuf.ProtoEnum(Name=@"TRADING_BAD_STAKE")]
		TRADING_BAD_STAKE = 48,
		[global::ProtoBuf.ProtoEnum(Name=@"GUI_SETTINGS_NOT_FOUND")]
		GUI_SETTINGS_NOT_FOUND = 49,
		[global::ProtoBuf.ProtoEnum(Name=@"PROTECTION_IS_TOO_CLOSE_TO_MARKET")]
		PROTECTION_IS_TOO_CLOSE_TO_MARKET = 50,
		[global::ProtoBuf.ProtoEnum(Name=@"ORDER_TYPE_NOT_ALLOWED")]
		ORDER_TYPE_NOT_ALLOWED = 51,
		[global::ProtoBuf.ProtoEnum(Name=@"INVALID_DATA")]
		INVALID_DATA = 52,
		[global::ProtoBuf.ProtoEnum(Name=@"NO_SUCH_LOGIN")]
		NO_SUCH_LOGIN = 53,
		[global::ProtoBuf.ProtoEnum(Name=@"MAX_EXPOSURE_REACHED")]
		MAX_EXPOSURE_REACHED = 54,
		[global::ProtoBuf.ProtoEnum(Name=@"PENDING_EXECUTION")]
		PENDING_EXECUTION = 55,
		[global::ProtoBuf.ProtoEnum(Name=@"FORBID_WITH_SUBSCRIPTION_ENABLED")]
		FORBID_WITH_SUBSCRIPTION_ENABLED = 56,
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_SUBSCRIBED_TO_SPOTS")]
		NOT_SUBSCRIBED_TO_SPOTS = 57,
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_EQUITY_NOT_FOUND")]
		DAILY_EQUITY_NOT_FOUND = 58,
		[global::ProtoBuf.ProtoEnum(Name=@"STRATEGY_NOT_FOUND")]
		STRATEGY_NOT_FOUND = 59,
		[global::ProtoBuf.ProtoEnum(Name=@"SYMBOL_NAME_ALREADY_EXIST")]
		SYMBOL_NAME_ALREADY_EXIST = 60,
		[global::ProtoBuf.ProtoEnum(Name=@"HIDDEN_HISTORY")]
		HIDDEN_HISTORY = 61,
		[global::ProtoBuf.ProtoEnum(Name=@"OPERATION_NOT_ALLOWED")]
		OPERATION_NOT_ALLOWED = 62,
		[global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_IS_BLOCKED")]
		CHANNEL_IS_BLOCKED = 63,
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_SUBSCRIBED_TO_DEPTHS")]
		NOT_SUBSCRIBED_TO_DEPTHS = 64,
		[global::ProtoBuf.ProtoEnum(Name=@"SQA_NOT_ACTIVATED")]
		SQA_NOT_ACTIVATED = 65,
		[global::ProtoBuf.ProtoEnum(Name=@"SQA_ALREADY_ACTIVATED")]
		SQA_ALREADY_ACTIVATED = 66,
		[global::ProtoBuf.ProtoEnum(Name=@"CONNECTIONS_LIMIT_EXCEEDED")]
		CONNECTIONS_LIMIT_EXCEEDED = 67,
		[global::ProtoBuf.ProtoEnum(Name=@"WORSE_GSL_NOT_ALLOWED")]
		WORSE_GSL_NOT_ALLOWED = 68,
		[global::ProtoBuf.ProtoEnum(Name=@"SYMBOL_HAS_HOLIDAY")]
		SYMBOL_HAS_HOLIDAY = 69,
		/// <summary>
		/// RESERVED_3 to RESERVED_5 are named members holding values 70 to 72. Those numbers are
		/// taken, and a new code that reused them would clash.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RESERVED_3")]
		RESERVED_3 = 70,
		[global::ProtoBuf.ProtoEnum(Name=@"RESERVED_4")]
		RESERVED_4 = 71,
		[global::ProtoBuf.ProtoEnum(Name=@"RESERVED_5")]
		RESERVED_5 = 72,
		/// <summary>
		/// This is the highest value, 73, so a new code takes 74 or above to keep the existing
		/// numbers' meanings. Its identifier has an ERR_CS_ prefix that the other members lack, and
		/// its wire name keeps that prefix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ERR_CS_SYMBOL_CATALOG_DISPLAY_IS_NOT_SET_FOR_ACCOUNT")]
		ERR_CS_SYMBOL_CATALOG_DISPLAY_IS_NOT_SET_FOR_ACCOUNT = 73
	}
}
