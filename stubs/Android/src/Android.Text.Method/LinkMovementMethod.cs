using Android.Text.Style;
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    /// <summary>A finger lifted over a ClickableSpan clicks it.</summary>
    public class LinkMovementMethod : BaseMovementMethod
    {
        private static LinkMovementMethod _instance;

        public static IMovementMethod Instance => _instance ??= new LinkMovementMethod();

        public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
        {
            var action = e.Action & MotionEventActions.Mask;
            if (action != MotionEventActions.Up && action != MotionEventActions.Down)
                return Touch.OnTouchEvent(widget, buffer, e);
            var x = (int)e.GetX() - widget.TotalPaddingLeft + widget.ScrollX;
            var y = (int)e.GetY() - widget.TotalPaddingTop + widget.ScrollY;
            var layout = widget.Layout;
            var offset = layout.GetOffsetForHorizontal(layout.GetLineForVertical(y), x);
            var link = buffer.GetSpans(offset, offset, Java.Lang.Class.FromType(typeof(ClickableSpan))).OfType<ClickableSpan>().FirstOrDefault();
            if (link == null)
                return Touch.OnTouchEvent(widget, buffer, e);
            // Down only claims the touch here, while Android also selects the link's text.
            if (action == MotionEventActions.Up)
                link.OnClick(widget);
            return true;
        }
    }
}
