/*
 * Non-generic IList adapter that exposes the collection it wraps and is disposable.
 */
using System;
using System.Collections;

namespace Mobile.ViewModels.Collections
{
	public interface IExpandableCollectionAdapter : IList, IDisposable
	{
		IEnumerable OriginalCollection { get; }
	}
}
