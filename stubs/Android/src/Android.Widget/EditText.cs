using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>Text the user edits; TypeText is how the device types into it.</summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override bool HoldsEditable => true;

        internal override bool FocusableByDefault => true;

        public void SetSelection(int index) => SetSelection(index, index);

        public void SetSelection(int start, int stop)
        {
            var length = TextFormatted.Length();
            if (start < 0 || start > length || stop < 0 || stop > length)
                throw new Java.Lang.IndexOutOfBoundsException($"setSpan ({start} ... {stop}) ends beyond length {length}");
            SelectionStart = start;
            SelectionEnd = stop;
        }

        public void SelectAll() => SetSelection(0, TextFormatted.Length());

        public void ExtendSelection(int index) => SelectionEnd = index;

        /// <summary>
        /// What the device does when the user starts typing: focus, then each character replaces the selection (all the text
        /// at first) as <see cref="PressKey"/> does.
        /// </summary>
        public void TypeText(string text)
        {
            RequestFocus();
            SelectAll();
            if (string.IsNullOrEmpty(text))
            {
                ReplaceText(0, TextFormatted.Length(), new Java.Lang.String(string.Empty));
                return;
            }
            foreach (var character in text)
                PressKey(character);
        }

        /// <summary>
        /// One key: the character replaces the selection, through the input filters, raising the text events. A number
        /// field's keyboard has digits only (a sign, a point where its flags allow them): it gives no other key.
        /// </summary>
        public void PressKey(char character)
        {
            if ((InputType & InputTypes.MaskClass) == InputTypes.ClassNumber && !char.IsDigit(character)
                && !(character == '-' && InputType.HasFlag(InputTypes.NumberFlagSigned)) && !(character == '.' && InputType.HasFlag(InputTypes.NumberFlagDecimal)))
                return;
            int start = System.Math.Min(SelectionStart, SelectionEnd), end = System.Math.Max(SelectionStart, SelectionEnd);
            if (start < 0)
                start = end = TextFormatted.Length();
            ReplaceText(start, end, new Java.Lang.String(character.ToString()));
        }
    }
}
