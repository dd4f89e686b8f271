/*
 * TextView helpers that apply a text appearance on any API level and turn a touch position into
 * the character offset under it.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TextViewExtensions
    {
        public static void SetTextAppearanceCompat(this TextView textView, Context context, int resId)
        {
            // Below API 23 (M) only the overload taking a context is used, and from M on the
            // single-argument overload is called.
            if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.M)
            {
                textView.SetTextAppearance(context, resId);
            }
            else
            {
                textView.SetTextAppearance(resId);
            }
        }

        /// <summary>
        /// Returns the character offset under a touch. A null event or view gives 0, which is the
        /// same as a touch on the first character.
        /// </summary>
        public static int GetOffset(this TextView textView, MotionEvent motionEvent)
        {
            if (motionEvent == null || textView == null) return 0;

            // The view-relative touch point is moved into the text layout's coordinates by
            // subtracting the total left/top padding and adding the current scroll, so scrolled
            // text maps correctly.
            var widgetEventWithLayoutXInTextDomain = (int)motionEvent.GetX() - textView.TotalPaddingLeft + textView.ScrollX;
            var widgetEventWithLayoutYInTextDomain = (int)motionEvent.GetY() - textView.TotalPaddingTop + textView.ScrollY;
            // The vertical position picks the line, and the horizontal position within that line
            // gives the offset.
            var eventLineIndex = textView.Layout.GetLineForVertical(widgetEventWithLayoutYInTextDomain);
            return textView.Layout.GetOffsetForHorizontal(eventLineIndex, widgetEventWithLayoutXInTextDomain);
        }
    }
}
