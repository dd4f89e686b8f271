using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>A button with a checked state; a click toggles it, and each change raises CheckedChange.</summary>
    public abstract class CompoundButton : Button
    {
        protected CompoundButton(Context context) : base(context) { }

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        private bool _checked;
        private IOnCheckedChangeListener _listener;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        internal override void OnApplyAttributes(IAttributeSet attrs)
        {
            base.OnApplyAttributes(attrs);
            Clickable = true;
            if (attrs.GetAttributeValue(AttributeNames.Android, "checked") == "true")
                _checked = true;
        }

        public virtual bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                // Both the listener and the event fire here, while in .NET for Android the event
                // goes through the one listener slot, so SetOnCheckedChangeListener replaces the
                // event's handlers.
                _listener?.OnCheckedChanged(this, value);
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => _listener = listener;

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public virtual Android.Graphics.Drawables.Drawable ButtonDrawable { get; set; }

        public Android.Content.Res.ColorStateList ButtonTintList { get; set; }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) => IsChecked = isChecked;

            public bool IsChecked { get; }
        }

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
        }
    }
}
