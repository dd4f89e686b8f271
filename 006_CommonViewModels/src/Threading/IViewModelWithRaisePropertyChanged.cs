using System.ComponentModel;

namespace Common.ViewModels.Threading
{
	/// <summary>
	/// Lets helpers raise PropertyChanged on a view model they do not own.
	/// </summary>
	public interface IViewModelWithRaisePropertyChanged : INotifyPropertyChanged
	{
		/// <summary>
		///     Raises the property changed.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		void RaisePropertyChanged(string propertyName);

		/// <summary>
		///     Raises the property changed.
		/// </summary>
		void RaisePropertyChanged(PropertyChangedEventArgs e);
	}
}
