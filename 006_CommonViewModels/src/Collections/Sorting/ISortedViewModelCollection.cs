namespace Common.ViewModels.Collections.Sorting
{
    public interface ISortedViewModelCollection<out T> : IViewModelCollection<T>
    {
        /// <summary>
        /// Sort reorders the items, while Refresh forces the collection to rebuild.
        /// </summary>
        void Sort();

        /// <summary>
        /// Forces sorted view model collection to refresh.
        /// </summary>
        void Refresh();
    }
}
