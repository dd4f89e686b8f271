namespace Android.Views
{
    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }

        void RemoveViewImmediate(View view);
    }
}
