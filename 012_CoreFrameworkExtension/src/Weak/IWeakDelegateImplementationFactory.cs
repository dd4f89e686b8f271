/*
 * Declares a factory that builds a WeakDelegate from any source Delegate.
 */
using System;

namespace Core.Framework.Extension.Weak
{
	public interface IWeakDelegateImplementationFactory
	{
		WeakDelegate Create(Delegate source);
	}
}
