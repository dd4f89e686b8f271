/*
 * Raises PropertyChanged synchronously on the calling thread with obj as the sender, and skips a
 * null handler, which means there are no subscribers.
 */
using System.ComponentModel;

namespace Core.Framework.Extension.NotifyPropertyChanged
{
    public class DirectNotifyPropertyChangedRaiseStrategy : INotifyPropertyChangedRaiseStrategy
    {
        public void Raise(PropertyChangedEventHandler handler, INotifyPropertyChanged obj, PropertyChangedEventArgs args)
        {
            if (handler != null)
            {
                handler(obj, args);
            }
        }
    }
}
