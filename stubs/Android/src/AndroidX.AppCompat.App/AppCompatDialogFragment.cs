using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
    /// <summary>A dialog fragment whose dialog is an AppCompatDialog.</summary>
    public class AppCompatDialogFragment : DialogFragment
    {
        public AppCompatDialogFragment()
        {
        }

        protected AppCompatDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new AppCompatDialog(RequireContext(), Theme);
    }
}
