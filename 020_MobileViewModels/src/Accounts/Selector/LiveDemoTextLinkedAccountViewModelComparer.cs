/*
 * Orders linked account items live before demo, then named before unnamed, then by Title with
 * ordinal comparison. For example, a live unnamed item comes before a demo named one.
 */
using Common.ViewModels.Collections.Sorting;

namespace Mobile.ViewModels.Accounts.Selector;

public class LiveDemoTextLinkedAccountViewModelComparer : ItemsComparerBase<ILinkedAccountViewModel>
{
    protected override int CompareNotNullValues(ILinkedAccountViewModel x, ILinkedAccountViewModel y)
    {
        if (x.IsLive && !y.IsLive)
        {
            return -1;
        }

        if (!x.IsLive && y.IsLive)
        {
            return 1;
        }

        if (x.HasName && !y.HasName)
        {
            return -1;
        }

        if (!x.HasName && y.HasName)
        {
            return 1;
        }

        return string.CompareOrdinal(x.Title, y.Title);
    }
}
