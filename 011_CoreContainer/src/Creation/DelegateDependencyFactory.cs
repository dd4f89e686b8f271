/*
 * Adapts a caller-supplied delegate to IDependencyFactory. Each Create call passes the given
 * context straight to the delegate and returns whatever the delegate produces.
 */
using System;

namespace Core.Container.Creation
{
    public class DelegateDependencyFactory : IDependencyFactory
    {
        private readonly Func<IComponentContext,object> _delegateFactory;

        public DelegateDependencyFactory(Func<IComponentContext,object> delegateFactory)
        {
            _delegateFactory = delegateFactory;
        }

        public object Create(IComponentContext resolutionContext)
        {
            return _delegateFactory(resolutionContext);
        }
    }
}
