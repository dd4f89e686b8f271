using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;

namespace Google.Android.Material.BottomSheet
{
    /// <summary>A dialog fragment shown in a BottomSheetDialog.</summary>
    public class BottomSheetDialogFragment : AppCompatDialogFragment
    {
        public BottomSheetDialogFragment()
        {
        }

        protected BottomSheetDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override global::Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new BottomSheetDialog(RequireContext(), Theme);
    }
}
