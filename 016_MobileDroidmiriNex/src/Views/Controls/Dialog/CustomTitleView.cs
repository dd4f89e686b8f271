using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog
{
    /// <summary>
    /// Title of an alert dialog built from a view model: the text on one bold line with the
    /// dialog's usual padding, used instead of the platform title so long titles are not cut.
    /// </summary>
    public class CustomTitleView : TextView
    {
        private const int HorizontalPaddingDp = 24;
        private const int TopPaddingDp = 20;
        private const int BottomPaddingDp = 8;
        private const float TextSizeSp = 18;

        public CustomTitleView(Context context, string title) : base(context)
        {
            Text = title;
            SetTextSize(ComplexUnitType.Sp, TextSizeSp);
            SetTypeface(Typeface, TypefaceStyle.Bold);
            SetPadding(HorizontalPaddingDp.DpToPx(), TopPaddingDp.DpToPx(), HorizontalPaddingDp.DpToPx(), BottomPaddingDp.DpToPx());
        }
    }
}
