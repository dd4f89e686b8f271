/*
 * A NestedScrollView that recovers from an IllegalArgumentException thrown during a resize. It
 * hides the keyboard from the focused view, logs a warning and that view's chain of parents, then
 * calls the base resize once more. The constructors only pass through to the base class; the
 * handle-based one is for when Java creates the wrapper.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    [Register("ctrader." + nameof(DecoratedNestedScrollView))]
    public class DecoratedNestedScrollView : NestedScrollView
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DecoratedNestedScrollView));
        
        [UsedImplicitly]
        protected DecoratedNestedScrollView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}

        public DecoratedNestedScrollView(Context context) : base(context) {}

        public DecoratedNestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs) {}

        public DecoratedNestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr) :
                base(context, attrs, defStyleAttr) { }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            try
            {
                base.OnSizeChanged(w, h, oldw, oldh);
            }
            catch (Java.Lang.IllegalArgumentException exception)
            {
                // FindFocus returns the view that holds focus within this view's subtree.
                View focusedView = FindFocus();
                focusedView.HideKeyboard();
                _logger.Warn("Subview has focus but is not a descendant of the current NestedScrollView", exception);
                LogViewHierarchy(focusedView);
                // This second call is outside the try, so a repeat exception propagates to the
                // caller.
                base.OnSizeChanged(w, h, oldw, oldh);
            }
        }

        private void LogViewHierarchy(View view)
        {
            var hierarchy = new System.Collections.Generic.List<string>();
            // Walks up from the focused view until it reaches this scroll view or a parent that is
            // not a View, for example EditText->LinearLayout->DecoratedNestedScrollView. This view
            // is added last only when the walk reached it, so a chain without it shows that the
            // focused view was outside this view.
            while (view != null && view != this)
            {
                hierarchy.Add(view.GetType().Name);
                view = view.Parent as View;
            }
            if (view != null)
                hierarchy.Add(view.GetType().Name);
            
            _logger.Info("View hierarchy: " + string.Join("->", hierarchy));
        }
    }
}
