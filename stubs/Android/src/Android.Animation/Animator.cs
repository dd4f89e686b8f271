using Android.Runtime;

namespace Android.Animation
{
    /// <summary>
    /// Unlike Android, offers no start, duration or listener methods.
    /// </summary>
    public abstract class Animator : Java.Lang.Object
    {
        protected Animator() { }

        protected Animator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationStart(Animator animation);

            void OnAnimationEnd(Animator animation);

            void OnAnimationCancel(Animator animation);

            void OnAnimationRepeat(Animator animation);
        }
    }
}
