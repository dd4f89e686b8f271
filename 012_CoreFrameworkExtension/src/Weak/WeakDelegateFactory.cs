using System;

namespace Core.Framework.Extension.Weak
{
    /// <summary>
    /// Static entry point for weak delegates. A platform may set its own implementation once at
    /// start up with Initialize; until then the portable one is used.
    /// </summary>
    public static class WeakDelegateFactory
    {
        private static IWeakDelegateImplementationFactory _implementationFactory = new PclWeakDelegateImplementationFactory();

        public static void Initialize(IWeakDelegateImplementationFactory implementationFactory)
        {
            _implementationFactory = implementationFactory;
        }

        public static WeakDelegate Create(Delegate source)
        {
            return _implementationFactory.Create(source);
        }
    }
}
