using Android.Runtime;

namespace Android.Content
{
    public interface IDialogInterface : IJavaObject
    {
        void Cancel();

        void Dismiss();
    }
}
