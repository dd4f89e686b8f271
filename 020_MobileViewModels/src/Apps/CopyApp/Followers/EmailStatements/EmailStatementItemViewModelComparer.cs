/*
 * Orders statement rows so rows with a parent trader account come first, live accounts before demo
 * accounts, then by trader login. Rows with no account sort last and compare equal to each other.
 */
using Common.ViewModels.Collections.Sorting;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    public sealed class EmailStatementItemViewModelComparer : IItemsComparer<IEmailStatementItemViewModel>

    {
        public int Compare(IEmailStatementItemViewModel x, IEmailStatementItemViewModel y)
        {
            if (x.TraderAccount == null)
            {
                if (y.TraderAccount != null)
                    return 1;
                return 0;
            }
            if (y.TraderAccount == null)
                return -1;

            if (x.TraderAccount.IsLive == y.TraderAccount.IsLive)
                return x.TraderAccount.TraderLogin.CompareTo(y.TraderAccount.TraderLogin);

            // Only reached when exactly one side is live, which then sorts first.
            return x.TraderAccount.IsLive ? -1 : 1;
        }
    }
}
