/*
 * Creates an expandable adapter over a non-generic collection, with the element type given as T.
 */
using System.Collections;

namespace Mobile.ViewModels.Collections
{
	public interface IExpandableCollectionAdapterFactory
	{
		IExpandableCollectionAdapter Create<T>(IEnumerable originalCollection);
	}
}
