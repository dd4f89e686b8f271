namespace Android.Widget
{
    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();

        bool IsEnabled(int position);
    }
}
