using Android.Runtime;

namespace Android.Views
{
    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }

        void RequestLayout();

        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }
}
