/*
 * Runs no animations; SupportsChangeAnimations is stored but never read.
 */
using Android.Runtime;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>Row changes show at once; nothing is animated.</summary>
    public class DefaultItemAnimator : RecyclerView.ItemAnimator
    {
        public DefaultItemAnimator()
        {
        }

        protected DefaultItemAnimator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool SupportsChangeAnimations { get; set; } = true;
    }
}
