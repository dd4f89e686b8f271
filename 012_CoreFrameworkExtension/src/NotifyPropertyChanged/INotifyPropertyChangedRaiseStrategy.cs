/*
 * Decides how a PropertyChanged handler is invoked for a given sender and event arguments.
 */
using System.ComponentModel;

namespace Core.Framework.Extension.NotifyPropertyChanged
{
	public interface INotifyPropertyChangedRaiseStrategy
	{
		void Raise(PropertyChangedEventHandler handler, INotifyPropertyChanged obj,
			PropertyChangedEventArgs args);
	}
}
