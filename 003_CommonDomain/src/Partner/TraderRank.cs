/*
 * Mutable rank with a fixed Id. Each settable property raises Updated only when its value actually
 * changes, and IBPercentage is derived from the other two percentages.
 */
using System;
using Common.Domain.Equality;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Partner
{
    public class TraderRank : ITraderRank, INotifyUpdated
    {
        private int _brokerPercentage;
        private string _name;
        private int _parentPartnerPercentage;
        private decimal _volume;

        public TraderRank(int id)
        {
            Id = id;
        }

        public int Id { get; }

        public string Name
        {
            get { return _name; }
            set
            {
                // Assigning the current value returns early, so redundant assignments do not wake
                // listeners.
                if (_name == value)
                {
                    return;
                }

                _name = value;
                RaiseUpdated();
            }
        }

        public int ParentPartnerPercentage
        {
            get { return _parentPartnerPercentage; }
            set
            {
                if (_parentPartnerPercentage == value)
                {
                    return;
                }

                _parentPartnerPercentage = value;
                RaiseUpdated();
            }
        }

        public int BrokerPercentage
        {
            get { return _brokerPercentage; }
            set
            {
                if (_brokerPercentage == value)
                {
                    return;
                }

                _brokerPercentage = value;
                RaiseUpdated();
            }
        }

        /// <summary>
        /// The remainder after the broker and parent shares: 20 and 30 give 50. There is no
        /// clamping, so 70 and 40 give -10. It raises nothing itself, because its inputs' setters
        /// already do.
        /// </summary>
        public int IBPercentage
        {
            get
            {
                return 100 - (BrokerPercentage + ParentPartnerPercentage);
            }
        }

        public decimal Volume
        {
            get { return _volume; }
            set
            {
                if (_volume == value)
                {
                    return;
                }

                _volume = value;
                RaiseUpdated();
            }
        }

        public event Action Updated;

        /// <summary>
        /// Updated carries no arguments, so listeners must re-read whichever properties they need.
        /// </summary>
        private void RaiseUpdated()
        {
            Updated.Raise();
        }
    }
}
