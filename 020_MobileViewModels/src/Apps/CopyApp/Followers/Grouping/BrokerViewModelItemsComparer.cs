/*
 * Orders the parent account groups inside a broker group: live accounts first, then accounts with
 * a non-empty name in ordinal name order, then by trader login. Each step decides only when the
 * previous one ties.
 */
using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    [Export(InstanceKind.Single, typeof(IBrokerViewModelItemsComparer))]
    public sealed class BrokerViewModelItemsComparer : IBrokerViewModelItemsComparer
    {
        public int Compare(IExpandableParentAccountViewModel left, IExpandableParentAccountViewModel right)
        {
            var direction = CompareIsLive(left, right);
            if (direction != 0)
            {
                return direction;
            }
            
            direction = CompareAccountName(left, right);
            if (direction != 0)
            {
                return direction;
            }
            
            return CompareLogin(left, right);
        }

        /// <summary>
        /// Returns -1 when only left is live and 1 when only right is live, so live accounts sort
        /// ahead of non-live ones.
        /// </summary>
        private static int CompareIsLive(IExpandableParentAccountViewModel left, IExpandableParentAccountViewModel right)
        {
            var isLiveLeft = left.AccountViewModel.Account.IsLive;
            var isLiveRight = right.AccountViewModel.Account.IsLive;
            if (isLiveLeft == isLiveRight)
            {
                return 0;
            }

            if (!isLiveLeft && isLiveRight)
            {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// This is the last tie-breaker and relies on the login type's own CompareTo.
        /// </summary>
        private static int CompareLogin(IExpandableParentAccountViewModel left, IExpandableParentAccountViewModel right)
        {
            var leftLogin = left.AccountViewModel.Account.TraderLogin;
            var rightLogin = right.AccountViewModel.Account.TraderLogin;
            return leftLogin.CompareTo(rightLogin);
        }

        /// <summary>
        /// Null or empty names sort after named ones, for example "Alpha" against "" gives -1. Two
        /// named accounts compare ordinally, so case matters: "Zed" sorts before "alpha" because
        /// 'Z' is 90 and 'a' is 97.
        /// </summary>
        private static int CompareAccountName(IExpandableParentAccountViewModel left, IExpandableParentAccountViewModel right)
        {
            var leftName = left.AccountViewModel.Account.AccountName;
            var rightName = right.AccountViewModel.Account.AccountName;
            var leftNameIsEmpty = string.IsNullOrEmpty(leftName);
            var rightNameIsEmpty = string.IsNullOrEmpty(rightName);
            if (leftNameIsEmpty && !rightNameIsEmpty)
            {
                return 1;
            }

            if (!leftNameIsEmpty && rightNameIsEmpty)
            {
                return -1;
            }

            return string.Compare(leftName, rightName, StringComparison.Ordinal);
        }
    }
}
