using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.TextField
{
    /// <summary>Wraps one EditText (the first added) with a hint, an error and a helper text.</summary>
    public class TextInputLayout : LinearLayout
    {
        private string _error;

        public TextInputLayout(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
            Hint = attrs?.GetAttributeValue(AttributeNames.Android, "hint") ?? Hint;
        }

        /// <summary>
        /// defStyleAttr is ignored here, while the Material class applies that default style.
        /// </summary>
        public TextInputLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public EditText EditText { get; private set; }

        public virtual string Hint { get; set; }

        public virtual Java.Lang.ICharSequence HintFormatted
        {
            get => Hint == null ? null : new Java.Lang.String(Hint);
            set => Hint = value?.ToString();
        }

        public virtual bool HintEnabled { get; set; } = true;

        public virtual bool HintAnimationEnabled { get; set; } = true;

        public virtual string Error
        {
            get => ErrorEnabled ? _error : null;
            set
            {
                if (!string.IsNullOrEmpty(value) && !ErrorEnabled)
                    ErrorEnabled = true;
                _error = string.IsNullOrEmpty(value) ? null : value;
            }
        }

        public virtual Java.Lang.ICharSequence ErrorFormatted
        {
            get => Error == null ? null : new Java.Lang.String(Error);
            set => Error = value?.ToString();
        }

        public virtual bool ErrorEnabled { get; set; }

        /// <summary>
        /// Setting helper text does not switch HelperTextEnabled on or off, unlike Material, where
        /// a non-empty text enables it and an empty one disables it.
        /// </summary>
        public virtual string HelperText { get; set; }

        public virtual bool HelperTextEnabled { get; set; }

        public virtual bool CounterEnabled { get; set; }

        public virtual int CounterMaxLength { get; set; } = -1;

        public virtual int EndIconMode { get; set; }

        public int ErrorTextAppearance { get; private set; }

        public int HintTextAppearance { get; private set; }

        public virtual void SetErrorTextAppearance(int errorTextAppearance) => ErrorTextAppearance = errorTextAppearance;

        public virtual void SetHintTextAppearance(int hintTextAppearance) => HintTextAppearance = hintTextAppearance;

        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            // A second EditText is added silently, while Material throws IllegalArgumentException;
            // the EditText also keeps its own hint and is not wrapped in an inner frame as
            // Material does.
            if (child is EditText editText && EditText == null)
            {
                EditText = editText;
                if (Hint == null && editText.Hint != null)
                    Hint = editText.Hint;
            }

            base.AddView(child, index, @params);
        }
    }

    /// <summary>The EditText meant to sit in a TextInputLayout; it answers that layout's hint.</summary>
    public class TextInputEditText : AndroidX.AppCompat.Widget.AppCompatEditText
    {
        public TextInputEditText(Context context) : base(context)
        {
        }

        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextInputEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected TextInputEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TextInputLayout TextInputLayout
        {
            get
            {
                var parent = Parent;
                while (parent != null)
                {
                    if (parent is TextInputLayout layout)
                        return layout;
                    parent = (parent as View)?.Parent;
                }

                return null;
            }
        }
    }
}
