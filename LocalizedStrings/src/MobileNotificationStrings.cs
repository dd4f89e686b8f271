// Plain English stand-in made from the keys (LocalizedStrings/generate.py): key words, `_N` as {N}.
using System.Globalization;

namespace Mobile.LocalizedStrings
{
    public static class MobileNotificationStrings
    {
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Labels without braces can be shown as they are; passed to string.Format they come back
        /// unchanged, since surplus arguments are ignored.
        /// </summary>
        public static string AddFunds => "Add Funds";
        /// <summary>
        /// The numbered braces are composite-format slots: string.Format needs at least the highest
        /// index plus one arguments, two here, or it throws FormatException.
        /// </summary>
        public static string DepositWithdrawalCloudNotification_DepositBody => "Deposit Withdrawal Cloud Notification Deposit Body {0} {1}";
        /// <summary>
        /// Three slots, while the deposit and withdrawal bodies take two each, so title and body
        /// need separate argument lists.
        /// </summary>
        public static string DepositWithdrawalCloudNotification_Title => "Deposit Withdrawal Cloud Notification Title {0} {1} {2}";
        public static string DepositWithdrawalCloudNotification_WithdrawalBody => "Deposit Withdrawal Cloud Notification Withdrawal Body {0} {1}";
        public static string LaunchApplication => "Launch Application";
        public static string ManagePositions => "Manage Positions";
        /// <summary>
        /// The margin call body takes three arguments and its title two.
        /// </summary>
        public static string MarginCallCloudNotification_Body => "Margin Call Cloud Notification Body {0} {1} {2}";
        public static string MarginCallCloudNotification_Title => "Margin Call Cloud Notification Title {0} {1}";
        public static string ModifyPosition => "Modify Position";
        public static string OpenDealInfo => "Open Deal Info";
        /// <summary>
        /// Four slots, {0} to {3}, against two in its title.
        /// </summary>
        public static string PendingOrderFilledCloudNotification_Body => "Pending Order Filled Cloud Notification Body {0} {1} {2} {3}";
        public static string PendingOrderFilledCloudNotification_Title => "Pending Order Filled Cloud Notification Title {0} {1}";
        public static string PlaceNewOrder => "Place New Order";
        /// <summary>
        /// Five slots, one more than the no-message variant below, so choosing between the two also
        /// changes how many arguments are passed.
        /// </summary>
        public static string PriceAlertCloudNotification_Body => "Price Alert Cloud Notification Body {0} {1} {2} {3} {4}";
        public static string PriceAlertCloudNotification_NoAlertMessageBody => "Price Alert Cloud Notification No Alert Message Body {0} {1} {2} {3}";
        public static string PriceAlertCloudNotification_Title => "Price Alert Cloud Notification Title {0} {1}";
        /// <summary>
        /// Four slots in the body and three in the title.
        /// </summary>
        public static string ProtectionCloudNotification_Body => "Protection Cloud Notification Body {0} {1} {2} {3}";
        public static string ProtectionCloudNotification_Title => "Protection Cloud Notification Title {0} {1} {2}";
        public static string SeeTransactions => "See Transactions";
        public static string SetNewPriceAlert => "Set New Price Alert";
        public static string StartTrading => "Start Trading";
        public static string StopLoss => "Stop Loss";
        /// <summary>
        /// Both stop-out strings take two arguments.
        /// </summary>
        public static string StopOutCloudNotification_Body => "Stop Out Cloud Notification Body {0} {1}";
        public static string StopOutCloudNotification_Title => "Stop Out Cloud Notification Title {0} {1}";
        public static string TakeProfit => "Take Profit";
        public static string TopUpYourAccount => "Top Up Your Account";
    }
}
