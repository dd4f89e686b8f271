using Android.Runtime;

namespace Android.Content
{
    public interface IDialogInterfaceOnShowListener : IJavaObject
    {
        void OnShow(IDialogInterface dialog);
    }
}
