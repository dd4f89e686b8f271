using Android.Runtime;

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
        protected CharacterStyle() { }

        protected CharacterStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
