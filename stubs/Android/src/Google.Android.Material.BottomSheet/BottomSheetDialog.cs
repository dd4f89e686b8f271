/*
 * A plain AppCompatDialog: unlike Material, nothing puts the content in a bottom sheet or animates
 * it, and DismissWithAnimation is only stored.
 */
using Android.Content;
using Android.Runtime;
using AndroidX.AppCompat.App;

namespace Google.Android.Material.BottomSheet
{
    /// <summary>A dialog that sits at the bottom of the screen.</summary>
    public class BottomSheetDialog : AppCompatDialog
    {
        public BottomSheetDialog(Context context) : base(context)
        {
        }

        public BottomSheetDialog(Context context, int theme) : base(context, theme)
        {
        }

        protected BottomSheetDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool DismissWithAnimation { get; set; }
    }
}
