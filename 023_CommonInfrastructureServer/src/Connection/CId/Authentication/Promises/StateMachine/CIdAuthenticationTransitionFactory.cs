/*
 * Hands each authentication state context its own transition object by calling a
 * container-supplied delegate. This lets one shared factory produce a separate per-dependency
 * transition for each context.
 */
using System;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine
{
    [Export(InstanceKind.Single, typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.ICIdAuthenticationTransitionFactory))]
    public class CIdAuthenticationTransitionFactory : ICIdAuthenticationTransitionFactory
    {
        /// <summary>
        /// Delegate provided by the container that resolves a transition for a given context.
        /// </summary>
        private readonly Func<ICIdAuthenticationStateContext, ICIdAuthenticationTransition> _containerFactory;

        public CIdAuthenticationTransitionFactory(Func<ICIdAuthenticationStateContext, ICIdAuthenticationTransition> containerFactory)
        {
            _containerFactory = containerFactory;
        }

        /// <summary>
        /// Each call returns whatever the delegate yields for that context.
        /// </summary>
        public ICIdAuthenticationTransition Create(ICIdAuthenticationStateContext context)
        {
            return _containerFactory(context);
        }
    }
}
