/*
 * Records a bool for each long key about requests to become an introduction broker. The
 * constructor creates an empty dictionary, so a new instance never holds null.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Persistence
{
    public class IntroductionBrokerRequestMemento : IRootMemento
    {
        public IntroductionBrokerRequestMemento()
        {
            BecomeIntroductionBrokerRequested = new Dictionary<long, bool>();
        }

        public Dictionary<long, bool> BecomeIntroductionBrokerRequested { get; internal set; }
    }
}
