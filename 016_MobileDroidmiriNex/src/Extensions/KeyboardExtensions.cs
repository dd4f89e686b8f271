using Android.Content;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Google.Android.Material.TextField;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class KeyboardExtensions
    {
        /// <summary>
        /// Hides the soft keyboard shown for the view's window; does nothing for a null view.
        /// </summary>
        public static void HideKeyboard(this View view)
        {
            if (view == null)
                return;

            GetInputMethodManager(view.Context)?.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Focuses the layout's text field and shows the keyboard for it.
        /// </summary>
        public static void SetFocusAndShowKeyboard(this TextInputLayout textInputLayout)
        {
            var editText = textInputLayout?.EditText;
            if (editText == null)
                return;

            editText.RequestFocus();
            GetInputMethodManager(editText.Context)?.ShowSoftInput(editText, ShowFlags.Implicit);
        }

        /// <summary>
        /// Numbers and phone numbers are typed left to right in every language; other text follows
        /// the locale. Runs again whenever the input type changes.
        /// </summary>
        public static void InitTextDirection(this TextInputLayout textInputLayout)
        {
            var editText = textInputLayout?.EditText;
            if (editText == null)
                return;

            var inputClass = editText.InputType & InputTypes.MaskClass;
            var isNumber = inputClass == InputTypes.ClassNumber || inputClass == InputTypes.ClassPhone;
            editText.TextDirection = isNumber ? TextDirection.Ltr : TextDirection.Locale;
        }

        private static InputMethodManager GetInputMethodManager(Context context)
        {
            return context?.GetSystemService(Context.InputMethodService) as InputMethodManager;
        }
    }
}
