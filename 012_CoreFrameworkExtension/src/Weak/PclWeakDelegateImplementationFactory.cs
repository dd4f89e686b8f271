using System;

namespace Core.Framework.Extension.Weak
{
	/// <summary>
	/// The portable implementation: the weak delegate that works on every platform.
	/// </summary>
	public class PclWeakDelegateImplementationFactory : IWeakDelegateImplementationFactory
	{
		public WeakDelegate Create(Delegate source)
		{
			return new WeakDelegate(source);
		}
	}
}
