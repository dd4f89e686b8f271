// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Collections.Specialized;
using Android.Views;
using Android.Widget;

namespace MvvmCross.Binding.Droid.Views
{
    /// <summary>
    /// Keeps a view group's children in step with its adapter: added and removed items add and
    /// remove the child views at their positions; any other change builds all children again.
    /// </summary>
    public static class MvxViewGroupExtensions
    {
        public static void UpdateDataSetFromChange<TViewGroup>(this TViewGroup viewGroup, object sender, NotifyCollectionChangedEventArgs eventArgs)
            where TViewGroup : ViewGroup, IMvxWithChangeAdapter
        {
            var adapter = viewGroup.Adapter;
            switch (eventArgs.Action)
            {
                case NotifyCollectionChangedAction.Add when adapter != null && eventArgs.NewStartingIndex >= 0:
                    for (var i = 0; i < eventArgs.NewItems.Count; i++)
                    {
                        var position = eventArgs.NewStartingIndex + i;
                        viewGroup.AddView(adapter.GetView(position, null, viewGroup), position);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove when eventArgs.OldStartingIndex >= 0:
                    for (var i = 0; i < eventArgs.OldItems.Count; i++)
                    {
                        viewGroup.RemoveViewAt(eventArgs.OldStartingIndex);
                    }

                    break;
                default:
                    viewGroup.Refill(adapter);
                    break;
            }
        }

        public static void Refill(this ViewGroup viewGroup, IAdapter adapter)
        {
            viewGroup.RemoveAllViews();
            for (var position = 0; position < (adapter?.Count ?? 0); position++)
            {
                viewGroup.AddView(adapter.GetView(position, null, viewGroup));
            }
        }
    }
}
