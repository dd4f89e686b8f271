/*
 * Creates a UI-thread collection of T from an enumerable source.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Collections
{
	public interface IUIThreadCollectionFactory
	{
		IUIThreadCollection<T> Create<T>(IEnumerable<T> source);
	}
}
