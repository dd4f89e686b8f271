using ProtoBuf;
using System;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Each member's number is its wire value in serialized messages, so a number must never be
    /// changed or reused once assigned; receivers map incoming integers back to these names. New
    /// kinds take a new number, and retired ones stay declared under [Obsolete] so older messages
    /// still deserialize to a named value instead of an unnamed integer.
    /// </summary>
    [ProtoContract()]
    public enum ProtoCHNotificationType : int
    {
        /// <summary>
        /// TAKE_PROFIT (TP) order has been filled
        /// </summary>
        NOTIFICATION_TAKE_PROFIT_ORDER_FILLED = 1,
        /// <summary>
        /// STOP_LOSS (SL) order has been filled
        /// </summary>
        NOTIFICATION_STOP_LOSS_ORDER_FILLED = 2,
        /// <summary>
        /// STOP or LIMIT order has been filled
        /// </summary>
        NOTIFICATION_PENDING_ORDER_FILLED = 3,
        /// <summary>
        /// Deposit or withdrawal has been happened on the trader account
        /// </summary>
        NOTIFICATION_DEPOSIT_WITHDRAW = 4,
        /// <summary>
        /// STOP_OUT balance threshold has been reached
        /// </summary>
        NOTIFICATION_STOP_OUT_LEVEL = 5,
        /// <summary>
        /// Warning margin balance threshold has been reached
        /// </summary>
        [Obsolete]
        NOTIFICATION_MARGIN_LEVEL_THRESHOLD = 6,
        /// <summary>
        /// Price alert has been successfully created or deleted
        /// </summary>
        NOTIFICATION_PRICE_ALERT = 7,
        /// <summary>
        /// New Open API application has been successfully creating or the account type has been changed
        /// </summary>
        NOTIFICATION_OPEN_API_CREATION = 8,
        /// <summary>
        /// New chat message has been received
        /// </summary>
        NOTIFICATION_CHAT_MESSAGE = 9,
        /// <summary>
        /// CopyMaker start follow a Strategy Provider
        /// </summary>
        NOTIFICATION_CM_TO_SF_START_MIRRORING = 10,
        /// <summary>
        /// CopyMaker has been made a Strategy Provider application
        /// </summary>
        NOTIFICATION_CM_TO_SP_CREATE_STRATEGY = 11,
        /// <summary>
        /// CopyMaker has been successfully mirroring to a new Provider
        /// </summary>
        NOTIFICATION_CM_TO_SP_STARTED_MIRRORING = 12,
        /// <summary>
        /// End user (CopyMaker) has stopped mirroring by Provider
        /// </summary>
        NOTIFICATION_CM_TO_SP_STOPPED_MIRRORING = 13,
        /// <summary>
        /// Delta threshold between Leader and Follower balances has been reached
        /// </summary>
        NOTIFICATION_CM_TO_SF_EQUITY_THRESHOLD = 14,
        /// <summary>
        /// Provider has been closed the position manually and end user’s position was closed as well 
        /// </summary>
        NOTIFICATION_CM_TO_SF_POSITION_CLOSED_BY_STRATEGY = 15,
        /// <summary>
        /// Risk parameters have been changed 
        /// </summary>
        NOTIFICATION_CM_MIRRORING_RISK_PARAMETERS_CHANGED = 16,
        /// <summary>
        /// New position has been mirrored
        /// </summary>
        NOTIFICATION_CM_TO_SF_POSITION_MIRRORED = 17,
        /// <summary>
        /// Mirroring was paused for the end user's account
        /// </summary>
        NOTIFICATION_CM_TO_SF_MIRRORING_PAUSED = 18,
        /// <summary>
        /// Mirroring was resumed for the end user's account
        /// </summary>
        NOTIFICATION_CM_TO_SF_MIRRORING_RESUMED = 19,
        /// <summary>
        /// Confirmation email has been sent on the trader register step
        /// </summary>
        NOTIFICATION_PELLARO_REGISTRATION = 20,
        /// <summary>
        /// Confirmation email has been resent on the trader register step
        /// </summary>
        NOTIFICATION_PELLARO_RESEND_EMAIL_CONFIRMATION = 21,
        /// <summary>
        /// Broker changed broker-managed PELLARO status
        /// </summary>
        [Obsolete]
        NOTIFICATION_BROKER_CHANGED_STATUS = 22,
        /// <summary>
        /// Confirmation code has been confirmed for an email change request
        /// </summary>
        NOTIFICATION_CHANGED_EMAIL_CONFIRM_CODE = 23,
        /// <summary>
        /// Password has been changed
        /// </summary>
        NOTIFICATION_CHANGE_PASSWORD = 24,
        /// <summary>
        /// Confirmation code has been sent on the registration step
        /// </summary>
        NOTIFICATION_CONFIRMATION_CODE = 25,
        /// <summary>
        /// Demo account has been restored or newly created
        /// </summary>
        NOTIFICATION_DEMO_ACCOUNT = 26,
        /// <summary>
        /// New direct message has been received
        /// </summary>
        NOTIFICATION_DIRECT_MESSAGE = 27,
        /// <summary>
        /// New feedback message has been received
        /// </summary>
        [Obsolete]
        NOTIFICATION_FEEDBACK_MESSAGE = 28,
        /// <summary>
        /// Registration code has been sent on the registration step
        /// <see cref="ProtoCHNotificationType.NOTIFICATION_CONFIRMATION_CODE"/>
        /// </summary>
        NOTIFICATION_REGISTRATION_AND_CONFIRMATION_CODE = 29,
        /// <summary>
        /// Confirmation code has been sent on the reset password request
        /// </summary>
        NOTIFICATION_RESET_PASSWORD_CONFIRMATION_CODE = 30,
        /// <summary>
        /// [Obsolete]
        /// Password has been changed
        /// <see cref="ProtoCHNotificationType.NOTIFICATION_CHANGE_PASSWORD"/>
        /// </summary>
        [Obsolete]
        NOTIFICATION_RESET_PASSWORD = 31,
        /// <summary>
        /// Wire transfer details have been sent
        /// </summary>
        NOTIFICATION_WIRE_TRANSFER_DETAILS = 32,
        /// <summary>
        /// Broker linked the trader PELLARO to the new trading account
        /// </summary>
        NOTIFICATION_PELLARO_ACCOUNT_LINKED_BY_BROKER = 33,
        /// <summary>
        /// Confirmation code has been sent for the email change request (to new address)
        /// </summary>
        NOTIFICATION_CHANGED_EMAIL_CONFIRM_NEW_ADDRESS = 34,
        /// <summary>
        /// Email has been changed successfully
        /// </summary>
        NOTIFICATION_CHANGED_EMAIL_SUCCESS = 35,
        /// <summary>
        /// PELLARO has been deleted
        /// </summary>
        NOTIFICATION_PELLARO_DELETED = 36,
        /// <summary>
        /// Sub-account end of the day cTrader statement
        /// </summary>
        NOTIFICATION_SUBACC_EOD_TRADER_REPORT = 37,
        /// <summary>
        /// Invest or withdraw from Copy Portfolio
        /// </summary>
        NOTIFICATION_INVEST_WITHDRAW = 38,
        /// <summary>
        /// STOP_OUT balance threshold reached for sub-account
        /// </summary>
        NOTIFICATION_SUBACC_STOP_OUT_LEVEL = 39,

        /// <summary>
        /// Old Copy Maker stopped following strategy
        /// </summary>
        NOTIFICATION_CM_TO_SF_PROVIDER_STOPPED = 40,
        /// <summary>
        /// Old Copy Maker started following strategy
        /// </summary>
        NOTIFICATION_CM_TO_SF_PROVIDER_STARTED = 41,
        /// <summary>
        /// Old Signal Provider strategy has started receiving new followers
        /// </summary>
        NOTIFICATION_OLD_TO_SP_STARTED_MIRRORING = 42,
        /// <summary>
        /// Old Signal Providing strategy has stopped receiving new followers
        /// </summary>
        NOTIFICATION_OLD_TO_SP_STOPPED_MIRRORING = 43,
        /// <summary>
        /// Old Copy Maker to Signal Follower equity threshold notification
        /// </summary>
        NOTIFICATION_OLD_TO_SF_EQUITY_THRESHOLD = 44,
        /// <summary>
        /// Copy Maker to withdraw invested fees 
        /// </summary>
        NOTIFICATION_CM_TO_SF_FEES_WITHDRAW = 45,
        /// <summary>
        /// Notification to Copy Provider about commission withdrawal for inactive users
        /// </summary>
        NOTIFICATION_INACTIVITY_PERIOD = 46,
        /// <summary>
        /// Notification to Copy Provider about  commission withdrawal for inactive users
        /// </summary>
        NOTIFICATION_INACTIVITY_FEE = 47,
        /// <summary>
        /// Notification to Copy follower in case a referral link has been linked with this follower
        /// </summary>
        NOTIFICATION_REFERRAL_LINKED = 48,
        /// <summary>
        /// Notification about link with unregistered trading account
        /// </summary>
        NOTIFICATION_UNREGISTERED_EMAIL = 49,
        /// <summary>
        /// Notification about a listing being stopped
        /// </summary>
        NOTIFICATION_COPY_SP_STOPPED_LISTING = 50,
        /// <summary>
        /// Notification about a commission being deposited into the balance of a Copy Provider (coming from the CopyMaker's balance)
        /// </summary>
        NOTIFICATION_CP_TO_SP_COMMISSION_DEPOSITED = 51,
        /// <summary>
        /// Notification about a commission being withdrawn from the balance of a Copy Maker
        /// </summary>
        NOTIFICATION_CM_TO_SP_COMMISSION_DEPOSITED = 52,
        /// <summary>
        /// Notification to inform the CopyMaker that its Strategy Provider has just deleted the mirrored strategy
        /// </summary>
        NOTIFICATION_CP_TO_SF_STRATEGY_DELETED = 53,
        /// <summary>
        /// Copy Top Strategies - Signal Follower notification
        /// </summary>
        NOTIFICATION_COPY_SF_TOP_STRATEGIES = 54,
        /// <summary>
        /// Copy Provider notification about becoming a top strategy
        /// </summary>
        NOTIFICATION_COPY_SP_BECOME_PROVIDER = 55,
        /// <summary>
        /// PELLARO login notification
        /// </summary>
        NOTIFICATION_PELLARO_LOGIN = 57,
        /// <summary>
        /// PELLARO Unusual login (e.g: Another country login attempt for existing account)
        /// </summary>
        NOTIFICATION_PELLARO_UNUSUAL_LOGIN = 58,
        /// <summary>
        /// Number 56 is skipped between NOTIFICATION_COPY_SP_BECOME_PROVIDER and
        /// NOTIFICATION_PELLARO_LOGIN, so a 56 on the wire matches no declared member here; leaving
        /// the gap alone keeps every later value aligned with senders that use the same numbering.
        /// </summary>
        NOTIFICATION_EVICTION_ACCOUNT = 59,
        /// <summary>
        /// NOTIFICATION_EOD_TRADER_REPORT (60) and NOTIFICATION_SUBACC_EOD_TRADER_REPORT (37) are
        /// different values, so a handler meant for both the sub-account and the plain report has
        /// to list each one.
        /// </summary>
        NOTIFICATION_EOD_TRADER_REPORT = 60,
        /// <summary>
        /// The three margin level thresholds sit next to the obsolete
        /// NOTIFICATION_MARGIN_LEVEL_THRESHOLD (6) as separate kinds with their own numbers. Code
        /// that switches on notification type may need to handle 61, 62 and 63 as well as 6 when
        /// messages from both sets can arrive.
        /// </summary>
        NOTIFICATION_MARGIN_LEVEL_THRESHOLD_1 = 61,
        /// <summary>
        /// The suffixes 1 to 3 are part of the member names only; the wire values are 62 for the
        /// second threshold and 63 for the third, so the suffix cannot be used to compute the
        /// number.
        /// </summary>
        NOTIFICATION_MARGIN_LEVEL_THRESHOLD_2 = 62,
        /// <summary>
        /// Because the enum is based on int and carries no [Flags] attribute, each value names
        /// exactly one kind and values are not meant to be combined. A received integer outside the
        /// declared set still converts to this type, so code that reads one should allow for
        /// unknown values, for example by checking with Enum.IsDefined or falling through to a
        /// default case.
        /// </summary>
        NOTIFICATION_MARGIN_LEVEL_THRESHOLD_3 = 63,
        /// <summary>
        /// No notification type; the fallback of the email alert translation.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"NONE")]
        NONE = 0,
        // Email alerts the user can switch on or off.
        [global::ProtoBuf.ProtoEnum(Name = @"CH_EMAIL_VERIFY_SIGNUP")]
        CH_EMAIL_VERIFY_SIGNUP = 100,
        [global::ProtoBuf.ProtoEnum(Name = @"CH_EMAIL_VERIFY_CHANGE_EMAIL")]
        CH_EMAIL_VERIFY_CHANGE_EMAIL = 101,
        [global::ProtoBuf.ProtoEnum(Name = @"CH_EMAIL_VERIFY_CHANGE_PASSWORD")]
        CH_EMAIL_VERIFY_CHANGE_PASSWORD = 102,
        [global::ProtoBuf.ProtoEnum(Name = @"CH_EMAIL_PASSWORD_CHANGED")]
        CH_EMAIL_PASSWORD_CHANGED = 103,
        [global::ProtoBuf.ProtoEnum(Name = @"CH_EMAIL_EMAIL_CHANGED")]
        CH_EMAIL_EMAIL_CHANGED = 104,
        [global::ProtoBuf.ProtoEnum(Name = @"CH_EMAIL_PASSWORD_RESET")]
        CH_EMAIL_PASSWORD_RESET = 105,
        [global::ProtoBuf.ProtoEnum(Name = @"CH_EMAIL_VERIFY_NEW_DEVICE")]
        CH_EMAIL_VERIFY_NEW_DEVICE = 106,
        [global::ProtoBuf.ProtoEnum(Name = @"CH_EMAIL_PAMM_SUBSCRIPTION_CLOSED")]
        CH_EMAIL_PAMM_SUBSCRIPTION_CLOSED = 107,
        [global::ProtoBuf.ProtoEnum(Name = @"CH_EMAIL_PAMM_MANAGER_STOP_NEW_INVESTMENTS")]
        CH_EMAIL_PAMM_MANAGER_STOP_NEW_INVESTMENTS = 108,
        [global::ProtoBuf.ProtoEnum(Name = @"CH_EMAIL_PAMM_MANAGER_ACCOUNT_CLOSED")]
        CH_EMAIL_PAMM_MANAGER_ACCOUNT_CLOSED = 109,
    }
}
