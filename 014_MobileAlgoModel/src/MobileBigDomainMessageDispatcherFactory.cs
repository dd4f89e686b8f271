/*
 * Mobile variant of the dispatcher factory: fixes the small-domain factory type to
 * MobileSmallDomainMessageDispatcherFactory, which the base creates through the assembly manager,
 * and forwards the invoking strategy factory unchanged.
 */
using Mobile.AlgoModel.PluginSystem;
using Mobile.CrossDomain;
using Mobile.CrossDomain.Dispatchers;
using dorlaTor.API;
using Mobile.CrossDomain.Threading;
using Core.Container;
using Mobile.AlgoModel.SymbolsApi;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.DataManager;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.AlgoModel
{
    public class MobileBigDomainMessageDispatcherFactory : BigDomainMessageDispatcherFactory<MobileSmallDomainMessageDispatcherFactory>
    {
        public MobileBigDomainMessageDispatcherFactory(IBigDispatcherInvokingStrategyFactory bigDispatcherInvokingStrategyFactory)
            : base(bigDispatcherInvokingStrategyFactory)
        {
        }
    }
}
