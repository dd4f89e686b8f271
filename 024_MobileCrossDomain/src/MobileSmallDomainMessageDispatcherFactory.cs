/*
 * Builds a MessageDispatcher for the sandbox side from three strategy types. Every call creates a
 * fresh instance of each strategy and a new SubscriptionManager, so dispatchers built here share
 * no subscriptions.
 */
using System;
using Core.Container.Attributes;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Threading;
using Mobile.Domain.Dispatchers;

namespace Mobile.CrossDomain
{
    /// <summary>
    /// Builds the sandbox end of a dispatcher pair from strategy types, each made through its
    /// parameterless constructor.
    /// </summary>
    [Export(InstanceKind.Single, typeof(MobileSmallDomainMessageDispatcherFactory))]
    public class MobileSmallDomainMessageDispatcherFactory : ISmallDomainMessageDispatcherFactory
    {
        public IMessageDispatcher Create(Type sendingStrategyType, Type handlingStrategyType, Type waitingStrategyHandlingType)
        {
            // Each type needs a public parameterless constructor, or Activator throws. A type that
            // does not implement the interface it is cast to fails with InvalidCastException.
            var sendingStrategy = (IInvokingStrategy) Activator.CreateInstance(sendingStrategyType);
            var handlingStrategy = (IInvokingStrategy) Activator.CreateInstance(handlingStrategyType);
            var waitingStrategy = (IWaitingStrategy) Activator.CreateInstance(waitingStrategyHandlingType);
            return new MessageDispatcher(sendingStrategy, handlingStrategy, waitingStrategy, new SubscriptionManager());
        }
    }
}
