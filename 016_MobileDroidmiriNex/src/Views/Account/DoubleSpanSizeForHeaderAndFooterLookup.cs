using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.ExtensionMethods;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Sets grid span sizes for a decorated recycler list that has a header and a footer. Position
    /// 0 is the header, and positions 1 through Count are items. With 3 items, the footer sits at
    /// position 4: positions 0 and 4 return 2 and positions 1–3 return 1. In a two-span grid that
    /// gives each item one column while the header and footer each fill a full row.
    /// </summary>
    public class DoubleSpanSizeForHeaderAndFooterLookup : AndroidX.RecyclerView.Widget.GridLayoutManager.SpanSizeLookup
    {
        private readonly DecoratedRecyclerView _decoratedRecyclerView;
        private const    int                   HeaderPosition = 0;

        public DoubleSpanSizeForHeaderAndFooterLookup(DecoratedRecyclerView decoratedRecyclerView)
        {
            _decoratedRecyclerView = decoratedRecyclerView;
        }

        /// <summary>
        /// This is recomputed on every call from the current ItemsSource, so it follows changes in
        /// the item count.
        /// </summary>
        private int FooterPosition => _decoratedRecyclerView.ItemsSource.Count() + 1;

        public override int GetSpanSize(int position)
        {
            if (position == HeaderPosition)
            {
                return 2;
            }
            
            if (position == FooterPosition)
            {
                return 2;
            }

            return 1;
        }
    }
}
