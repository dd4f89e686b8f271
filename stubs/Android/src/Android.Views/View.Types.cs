using Android.Runtime;

namespace Android.Views
{
    public partial class View
    {
        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnLongClickListener : IJavaObject
        {
            bool OnLongClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnFocusChangeListener : IJavaObject
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public interface IOnAttachStateChangeListener : IJavaObject
        {
            void OnViewAttachedToWindow(View attachedView);

            void OnViewDetachedFromWindow(View detachedView);
        }

        public interface IOnLayoutChangeListener : IJavaObject
        {
            void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom);
        }

        public interface IOnSystemUiVisibilityChangeListener : IJavaObject
        {
            void OnSystemUiVisibilityChange(StatusBarVisibility visibility);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) => Handled = handled;

            public bool Handled { get; set; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }

            public Keycode KeyCode { get; }

            public KeyEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) => HasFocus = hasFocus;

            public bool HasFocus { get; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
                OldLeft = oldLeft;
                OldTop = oldTop;
                OldRight = oldRight;
                OldBottom = oldBottom;
            }

            public int Left { get; }
            public int Top { get; }
            public int Right { get; }
            public int Bottom { get; }
            public int OldLeft { get; }
            public int OldTop { get; }
            public int OldRight { get; }
            public int OldBottom { get; }
        }

        public class SystemUiVisibilityChangeEventArgs : EventArgs
        {
            public SystemUiVisibilityChangeEventArgs(StatusBarVisibility visibility) => Visibility = visibility;

            public StatusBarVisibility Visibility { get; }
        }

        public class ViewAttachedToWindowEventArgs : EventArgs
        {
            public ViewAttachedToWindowEventArgs(View attachedView) => AttachedView = attachedView;

            public View AttachedView { get; }
        }

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View detachedView) => DetachedView = detachedView;

            public View DetachedView { get; }
        }

        public static class MeasureSpec
        {
            private const int ModeShift = 30;
            private const int ModeMask = 0x3 << ModeShift;

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);

            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);

            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
        }
    }
}
