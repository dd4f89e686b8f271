using Android.Runtime;

namespace Android.Animation
{
    /// <summary>
    /// Lacks the pause and resume callbacks Android's adapter also implements.
    /// </summary>
    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        protected AnimatorListenerAdapter() { }

        protected AnimatorListenerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual void OnAnimationStart(Animator animation) { }

        public virtual void OnAnimationEnd(Animator animation) { }

        public virtual void OnAnimationCancel(Animator animation) { }

        public virtual void OnAnimationRepeat(Animator animation) { }
    }
}
