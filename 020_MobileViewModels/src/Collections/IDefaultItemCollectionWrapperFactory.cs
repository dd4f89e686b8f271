/*
 * Wraps a view model collection of T together with a default item of the same type.
 */
using Common.ViewModels.Collections;

namespace Mobile.ViewModels.Collections
{
	public interface IDefaultItemCollectionWrapperFactory
	{
		IDefaultItemCollectionWrapper<T> Create<T>(
			IViewModelCollection<T> originalCollection, 
			T defaultItem);
	}
}
