using Android.Runtime;

namespace Android.Views
{
    public interface IViewManager : IJavaObject
    {
        void AddView(View view, ViewGroup.LayoutParams @params);

        void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);

        void RemoveView(View view);
    }
}
