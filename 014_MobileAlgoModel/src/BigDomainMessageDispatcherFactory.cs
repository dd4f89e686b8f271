/*
 * Generic base for building two kinds of message dispatchers. The big dispatcher is assembled
 * locally from a thread-pool invoking strategy, a strategy from the injected factory, a waiting
 * strategy and a subscription manager. The small dispatcher comes from a factory of the generic
 * type that the assembly manager creates through CreateRemoteInstance, handed strategy types
 * rather than instances.
 */
using Mobile.AlgoModel.PluginSystem;
using Mobile.CrossDomain;
using Mobile.CrossDomain.Dispatchers;
using dorlaTor.API;
using Core.Container;
using Common.Domain.Dispatchers;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.DataManager;
using Mobile.CrossDomain.Threading;
using Mobile.Domain.Dispatchers;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.AlgoModel
{
    public abstract class BigDomainMessageDispatcherFactory<TSmallDomainMessageDispatcherFactory> :
        IBigDomainMessageDispatcherFactory
        where TSmallDomainMessageDispatcherFactory : ISmallDomainMessageDispatcherFactory
    {
        private readonly IBigDispatcherInvokingStrategyFactory _bigDispatcherInvokingStrategyFactory;

        protected BigDomainMessageDispatcherFactory(IBigDispatcherInvokingStrategyFactory bigDispatcherInvokingStrategyFactory)
        {
            _bigDispatcherInvokingStrategyFactory = bigDispatcherInvokingStrategyFactory;
        }

        public IMessageDispatcher CreateBigMessageDispatcher()
        {
            // Every call creates fresh strategies and a fresh subscription manager, so separate
            // dispatchers share no subscriptions.
            var threadPoolInvokingStrategy = new ThreadPoolInvokingStrategy();
            var bigDispatcherInvokingStrategy = _bigDispatcherInvokingStrategyFactory.Create();
            var waitingStrategy = new WaitingStrategy();
            var subscriptionManager = new SubscriptionManager();
            return new MessageDispatcher(threadPoolInvokingStrategy, bigDispatcherInvokingStrategy, waitingStrategy, subscriptionManager);
        }

        public IMessageDispatcher CreateSmallMessageDispatcher(IAssemblyManager assemblyManager, RunningMode runningMode)
        {
            // The instance returned by CreateRemoteInstance must be castable to the generic
            // factory type or this throws.
            var factory = (TSmallDomainMessageDispatcherFactory)assemblyManager.CreateRemoteInstance(typeof(TSmallDomainMessageDispatcherFactory));
            // Types are passed so the factory constructs the strategies itself.
            return factory.Create(typeof(DirectInvokingStrategy), typeof(MessageLoopStrategy), typeof(WaitingStrategy));
        }
    }
}
