using Android.Runtime;

namespace Android.Content
{
    public interface IDialogInterfaceOnMultiChoiceClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which, bool isChecked);
    }
}
