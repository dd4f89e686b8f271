/*
 * Inflating swaps the stub for the new view at the same index in its parent and reuses the stub's
 * layout params. Later visibility changes go to that view while it is still alive.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>A placeholder that, on Inflate (or being made visible), puts its layout in its place in the parent.</summary>
    public sealed class ViewStub : View
    {
        private WeakReference<View> _inflated;

        public ViewStub(Context context) : base(context) => Visibility = ViewStates.Gone;

        public ViewStub(Context context, int layoutResource) : this(context) => LayoutResource = layoutResource;

        public ViewStub(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ViewStub(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public ViewStub(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        internal override void OnApplyAttributes(IAttributeSet attrs)
        {
            base.Visibility = ViewStates.Gone;
            LayoutResource = attrs.GetAttributeResourceValue(AttributeNames.Android, "layout", 0);
            InflatedId = attrs.GetAttributeResourceValue(AttributeNames.Android, "inflatedId", NoId);
        }

        public int LayoutResource { get; set; }

        public int InflatedId { get; set; } = NoId;

        public LayoutInflater LayoutInflater { get; set; }

        public override ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                if (_inflated != null && _inflated.TryGetTarget(out var view))
                {
                    view.Visibility = value;
                    return;
                }
                base.Visibility = value;
                if (value != ViewStates.Gone && Parent != null && LayoutResource != 0)
                    Inflate();
            }
        }

        public View Inflate()
        {
            if (Parent is not ViewGroup parent)
                throw new Java.Lang.IllegalStateException("ViewStub must have a non-null ViewGroup viewParent");
            if (LayoutResource == 0)
                throw new Java.Lang.IllegalArgumentException("ViewStub must have a valid layoutResource");
            var view = (LayoutInflater ?? LayoutInflater.From(Context)).Inflate(LayoutResource, parent, false);
            if (InflatedId != NoId)
                view.Id = InflatedId;
            var index = parent.IndexOfChild(this);
            var layoutParams = LayoutParameters;
            parent.RemoveViewAt(index);
            if (layoutParams != null)
                parent.AddView(view, index, layoutParams);
            else
                parent.AddView(view, index);
            _inflated = new WeakReference<View>(view);
            return view;
        }
    }
}
