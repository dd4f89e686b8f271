using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Lacks Android's data set observer registration methods.
    /// </summary>
    public interface IAdapter : IJavaObject
    {
        int Count { get; }

        bool HasStableIds { get; }

        bool IsEmpty { get; }

        int ViewTypeCount { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        int GetItemViewType(int position);

        View GetView(int position, View convertView, ViewGroup parent);
    }
}
