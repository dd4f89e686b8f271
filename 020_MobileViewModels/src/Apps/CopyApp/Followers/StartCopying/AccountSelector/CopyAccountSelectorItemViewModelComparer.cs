/*
 * Orders account selector items by a chain of keys, where each key is consulted only when all
 * earlier keys tie. Items on the server's current plant come first, then broker names in
 * descending order, then plant ids in descending order. Broker-account items follow next, then the
 * currently logged-in trader account. The trader login, in ascending order, settles any remaining
 * tie.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Parameters;
using Common.ViewModels.Collections.Sorting;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    /// <inheritdoc cref="ICopyAccountSelectorItemViewModelComparer" />
    [Export(InstanceKind.Single, typeof(ICopyAccountSelectorItemViewModelComparer))]
    public sealed class CopyAccountSelectorItemViewModelComparer : ICopyAccountSelectorItemViewModelComparer
    {
        private readonly IServerParametersService _serverParametersService;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public CopyAccountSelectorItemViewModelComparer(IServerParametersService serverParametersService,
                                                        ITradingAccountInfo tradingAccountInfo)
        {
            _serverParametersService = serverParametersService;
            _tradingAccountInfo = tradingAccountInfo;
        }

        /// <inheritdoc cref="IItemsComparer{T}.Compare" />
        public int Compare(ICopyAccountSelectorItemViewModel leftItem,
                           ICopyAccountSelectorItemViewModel rightItem)
        {
            // Reference equality is a shortcut for the same instance; distinct items with equal
            // keys still fall through to the login comparison.
            if (leftItem == rightItem)
                return 0;

            // Booleans are compared in reverse, so true sorts first. For example, a left item on
            // the server plant and a right item not on it give false.CompareTo(true) = -1, so the
            // left item sorts first.
            var tryComparePlantId = TryCompare(item => item.Account.PlantId == _serverParametersService.PlantId, leftItem, rightItem, out var compareResult);
            if (tryComparePlantId)
            {
                return compareResult;
            }

            // Reversed string order, so "Beta" sorts before "Alpha".
            var tryCompareBrokerName = TryCompare(item => item.Account.BrokerName, leftItem, rightItem, out compareResult);
            if (tryCompareBrokerName)
            {
                return compareResult;
            }

            var tryComparePlant = TryCompare(item => item.Account.PlantId, leftItem, rightItem, out compareResult);
            if (tryComparePlant)
            {
                return compareResult;
            }

            var tryCompareIsBrokerAccount = TryCompare(item => item is IBrokerAccountSelectorItemViewModel, leftItem, rightItem, out compareResult);
            if (tryCompareIsBrokerAccount)
            {
                return compareResult;
            }

            var tryIsCurrentTraderAccount = TryCompare(item => item.Account.TraderLogin == _tradingAccountInfo.Login, leftItem, rightItem, out compareResult);
            if (tryIsCurrentTraderAccount)
            {
                return compareResult;
            }

            // The only key compared left-to-right, giving ascending login order.
            return leftItem.Account.TraderLogin.CompareTo(rightItem.Account.TraderLogin);
        }

        /// <summary>
        /// Returns false with a result of 0 when the two keys are equal, which tells the caller to
        /// try the next key. Otherwise it compares right against left, which inverts the natural
        /// order of every key.
        /// </summary>
        private static bool TryCompare<T>(Func<T, IComparable> comparator, T leftItem, T rightItem, out int compareResult)
        {
            var leftValue = comparator(leftItem);
            var rightValue = comparator(rightItem);
            var wereValuesDifferent = !Equals(leftValue, rightValue);
            compareResult = wereValuesDifferent ? rightValue!.CompareTo(leftValue) : 0;
            return wereValuesDifferent;
        }
    }
}
