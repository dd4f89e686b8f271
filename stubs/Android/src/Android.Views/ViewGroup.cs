/*
 * Children live in one list whose order is the drawing order and, reversed, the touch order.
 * Adding a child joins it to this group's observer and window state, removing it undoes that, and
 * both request layout.
 */
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>A view that keeps its children in order; attaching and detaching pass down to them.</summary>
    public abstract partial class ViewGroup : View, IViewParent, IViewManager
    {
        private readonly List<View> _children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;

        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

        public int ChildCount => _children.Count;

        public virtual View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public virtual int IndexOfChild(View child) => _children.IndexOf(child);

        public virtual LayoutTransition LayoutTransition { get; set; }

        public virtual bool ClipChildren { get; set; } = true;

        public virtual bool ClipToPadding { get; set; } = true;

        public virtual DescendantFocusability DescendantFocusability { get; set; }

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());

        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child == null)
                throw new ArgumentNullException(nameof(child));
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (!CheckLayoutParams(@params))
                @params = GenerateLayoutParams(@params);
            child.LayoutParameters = @params;
            if (index < 0 || index > _children.Count)
                _children.Add(child);
            else
                _children.Insert(index, child);
            child.Parent = this;
            // The child's own observer is merged as soon as the child is added, even with no
            // window, whereas Android merges it when the child is attached to a window.
            if (child._viewTreeObserver != null)
            {
                ViewTreeObserver.Merge(child._viewTreeObserver);
                child._viewTreeObserver = null;
            }
            ViewTreeObserver.ScheduleLayout();
            OnViewAdded(child);
            ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
            if (IsAttachedToWindow)
                child.DispatchAttachedToWindow();
            RequestLayout();
        }

        void IViewManager.UpdateViewLayout(View view, LayoutParams @params) => view.LayoutParameters = @params;

        public virtual void RemoveView(View view)
        {
            var index = _children.IndexOf(view);
            if (index >= 0)
                RemoveViewAt(index);
        }

        public virtual void RemoveViewAt(int index)
        {
            var child = _children[index];
            _children.RemoveAt(index);
            if (child.IsAttachedToWindow)
                child.DispatchDetachedFromWindow();
            child.Parent = null;
            OnViewRemoved(child);
            ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
            RequestLayout();
        }

        public virtual void RemoveViews(int start, int count)
        {
            for (var i = start + count - 1; i >= start; i--)
                RemoveViewAt(i);
        }

        public virtual void RemoveAllViews()
        {
            for (var i = _children.Count - 1; i >= 0; i--)
                RemoveViewAt(i);
        }

        /// <summary>
        /// Unlike Android, this also requests layout.
        /// </summary>
        public virtual void RemoveAllViewsInLayout() => RemoveAllViews();

        public virtual void OnViewAdded(View child) { }

        public virtual void OnViewRemoved(View child) { }

        /// <summary>
        /// Only the order changes here; Android also requests layout and redraws.
        /// </summary>
        public virtual void BringChildToFront(View child)
        {
            if (_children.Remove(child))
                _children.Add(child);
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => LayoutParams.FromAttributes(attrs);

        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) => p;

        protected virtual bool CheckLayoutParams(LayoutParams p) => p != null;

        public override void DispatchAttachedToWindow()
        {
            if (IsAttachedToWindow)
                return;
            base.DispatchAttachedToWindow();
            foreach (var child in _children.ToArray())
                child.DispatchAttachedToWindow();
        }

        public override void DispatchDetachedFromWindow()
        {
            if (!IsAttachedToWindow)
                return;
            foreach (var child in _children.ToArray())
                child.DispatchDetachedFromWindow();
            base.DispatchDetachedFromWindow();
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            foreach (var child in _children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            var self = base.FindViewWithTagTraversal(tag);
            if (self != null)
                return self;
            foreach (var child in _children)
            {
                var found = child.FindViewWithTagTraversal(tag);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal override void DispatchVisibilityChanged(View changedView, ViewStates visibility)
        {
            base.DispatchVisibilityChanged(changedView, visibility);
            foreach (var child in _children.ToArray())
                child.DispatchVisibilityChanged(changedView, visibility);
        }

        internal override void CollectFocusables(List<View> views)
        {
            if (Visibility != ViewStates.Visible)
                return;
            base.CollectFocusables(views);
            foreach (var child in _children)
                child.CollectFocusables(views);
        }

        internal override void ClearFocusInTree(View except)
        {
            base.ClearFocusInTree(except);
            foreach (var child in _children)
                child.ClearFocusInTree(except);
        }

        public override View FindFocus()
        {
            var self = base.FindFocus();
            if (self != null)
                return self;
            foreach (var child in _children)
            {
                var found = child.FindFocus();
                if (found != null)
                    return found;
            }
            return null;
        }

        public override bool HasFocus => FindFocus() != null;

        public virtual View FocusedChild => _children.FirstOrDefault(c => c.FindFocus() != null);

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // Every event is hit-tested anew against child bounds, with no kept touch target.
            // OnInterceptTouchEvent is always asked, because RequestDisallowInterceptTouchEvent
            // only forwards upward and sets no flag.
            if (!OnInterceptTouchEvent(e))
            {
                var x = (int)e.GetX() + ScrollX;
                var y = (int)e.GetY() + ScrollY;
                for (var i = _children.Count - 1; i >= 0; i--)
                {
                    var child = _children[i];
                    if (child.Visibility != ViewStates.Visible || x < child.Left || x >= child.Right || y < child.Top || y >= child.Bottom)
                        continue;
                    e.OffsetLocation(-child.Left, -child.Top);
                    var handled = child.DispatchTouchEvent(e);
                    e.OffsetLocation(child.Left, child.Top);
                    if (handled)
                        return true;
                }
            }
            return base.DispatchTouchEvent(e);
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept) => Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);

        /// <summary>
        /// Children are never clipped here, whatever ClipChildren or ClipToPadding say.
        /// </summary>
        protected override void DispatchDraw(Canvas canvas)
        {
            foreach (var child in _children.ToArray())
            {
                if (child.Visibility != ViewStates.Visible)
                    continue;
                // Each child draws in its own coordinates, as Android moves the canvas to it.
                canvas?.Save();
                canvas?.Translate(child.Left - ScrollX, child.Top - ScrollY);
                child.Draw(canvas);
                canvas?.Restore();
            }
        }

        /// <summary>
        /// Android's ViewGroup leaves this abstract; here every child is placed at 0,0 with its
        /// measured size.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var child in _children.ToArray())
                child.Layout(0, 0, child.MeasuredWidth, child.MeasuredHeight);
        }

        /// <summary>
        /// The parent's specs pass unchanged to each child, without the padding or child
        /// LayoutParams that Android's getChildMeasureSpec would apply.
        /// </summary>
        protected void MeasureChildren(int widthMeasureSpec, int heightMeasureSpec)
        {
            foreach (var child in _children.ToArray())
                if (child.Visibility != ViewStates.Gone)
                    child.Measure(widthMeasureSpec, heightMeasureSpec);
        }

        public class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; }

            public View Child { get; }
        }

        public class ChildViewRemovedEventArgs : EventArgs
        {
            public ChildViewRemovedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; }

            public View Child { get; }
        }
    }
}
