using Android.Runtime;
using Java.Lang;

namespace Android.Views
{
    public interface IMenu : IJavaObject
    {
        bool HasVisibleItems { get; }

        IMenuItem Add(int groupId, int itemId, int order, ICharSequence title);

        IMenuItem Add(int groupId, int itemId, int order, string title);

        IMenuItem Add(int titleRes);

        IMenuItem Add(string title);

        void Clear();

        IMenuItem FindItem(int id);

        IMenuItem GetItem(int index);

        void RemoveItem(int id);

        int Size();

        bool PerformIdentifierAction(int id, int flags);
    }
}
