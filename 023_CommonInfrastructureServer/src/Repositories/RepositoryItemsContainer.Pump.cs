namespace Common.Infrastructure.Server.Repositories
{
    public partial class RepositoryItemsContainer<TDomainObject>
    {
        /// <summary>
        /// A pushed item replaces the stored item with the same id, or is added, and is then passed
        /// on to the listeners.
        /// </summary>
        private void OnItemReceivedFromPump(TDomainObject item)
        {
            _items.RemoveByKey(item.Id);
            _items.Add(item);
            Received?.Invoke(item);
        }
    }
}
