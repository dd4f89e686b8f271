/*
 * Observable collection that also exposes itself as IObservableEnumerable, with constructors that
 * forward to the base copy constructors.
 */
namespace Common.ViewModels.Collections
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	public class ObservableEnumerableCollection<T> : ObservableCollection<T>, IObservableEnumerable<T>
	{
		public ObservableEnumerableCollection()
		{
		}

		public ObservableEnumerableCollection(List<T> list)
			: base(list)
		{
		}

		public ObservableEnumerableCollection(IEnumerable<T> collection)
			: base(collection)
		{
		}
	}
}
