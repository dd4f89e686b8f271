/*
 * Subclasses ObservableCollection<T> and overrides its item-changing methods, notification methods
 * and both events. Each override forwards straight to the base implementation, so it behaves
 * exactly like ObservableCollection<T> while giving one place to hook each operation.
 */
namespace Mobile.ViewModels.Collections
{
    public class ObservableCollectionWithAsserts<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        protected override void ClearItems()
        {
            base.ClearItems();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            base.MoveItem(oldIndex, newIndex);
        }

        protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
        }

        /// <summary>
        /// Listeners are stored by the base class's event, so base change notifications still reach
        /// them.
        /// </summary>
        public override event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                base.CollectionChanged += value;
            }
            remove
            {
                base.CollectionChanged -= value;
            }
        }

        /// <summary>
        /// Overrides the base's protected PropertyChanged event and forwards to it, as
        /// CollectionChanged does.
        /// </summary>
        protected override event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                base.PropertyChanged += value;
            }
            remove
            {
                base.PropertyChanged -= value;
            }
        }
    }
}
