using Common.ViewModels.Collections;

namespace Mobile.ViewModels.Collections
{
	/// <summary>
	/// A view model collection that shows one default item while its source is empty.
	/// </summary>
	public interface IDefaultItemCollectionWrapper<out T> : IViewModelCollection<T>
	{
	}
}
