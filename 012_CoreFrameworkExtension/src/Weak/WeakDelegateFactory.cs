using System;

namespace Core.Framework.Extension.Weak
{
    /// <summary>
    /// Static entry point for weak delegates. A platform may set its own implementation once at
    /// start up with Initialize; until then WeakDelegate itself is used.
    /// </summary>
    public static class WeakDelegateFactory
    {
        private static IWeakDelegateImplementationFactory _implementationFactory;

        public static void Initialize(IWeakDelegateImplementationFactory implementationFactory)
        {
            _implementationFactory = implementationFactory;
        }

        public static WeakDelegate Create(Delegate source)
        {
            var implementationFactory = _implementationFactory;
            return implementationFactory != null ? implementationFactory.Create(source) : new WeakDelegate(source);
        }
    }
}
