/*
 * Persists the whole long-to-bool dictionary under one key. On load, the internal setter replaces
 * the empty dictionary created by the constructor.
 */
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Mobile.ViewModels.Persistence
{
    public class IntroductionBrokerRequestMementoMap : ClassMap<IntroductionBrokerRequestMemento>
    {
        public IntroductionBrokerRequestMementoMap()
        {
            Map("BecomeIntroductionBrokerRequested", m => m.BecomeIntroductionBrokerRequested, (m, v) => m.BecomeIntroductionBrokerRequested = v);
        }
    }
}
