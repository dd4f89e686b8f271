/*
 * Keeps one referral trader id and plant id pair in a persisted ReferralParametersMemento and
 * exposes it as ReferralTraderData, raising Changed after every SetParameters or Clear. The
 * constructor rebuilds the data object from the memento, so a pair stored in an earlier run is
 * available at once. SetParameters and Clear write the memento first and then the exposed
 * property, so both always describe the same pair.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Mobile.Infrastructure.Conversion;

namespace Mobile.Infrastructure.Partner
{
    [Export(InstanceKind.Single, typeof(IIBParametersStorage))]
    public class IBParametersStorage : IIBParametersStorage
    {
        private readonly ReferralParametersMemento _memento;

        public IBParametersStorage(ReferralParametersMemento memento)
        {
            _memento = memento;

            // The data is restored only when both halves were stored and the plant id is
            // non-empty; otherwise ReferralTraderData stays null until SetParameters is called.
            if (_memento.ReferralTraderId is null || _memento.ReferralPlantId.IsNullOrEmpty())
            {
                return;
            }

            ReferralTraderData = new ReferralTraderData(_memento.ReferralTraderId.Value, _memento.ReferralPlantId);
        }

        /// <summary>
        /// The plant id is not checked here, so an empty one is exposed now but would not be
        /// restored by the constructor in a later run.
        /// </summary>
        public void SetParameters(long traderId, string plantId)
        {
            _memento.ReferralTraderId = traderId;
            _memento.ReferralPlantId = plantId;
            ReferralTraderData =
                new ReferralTraderData(_memento.ReferralTraderId.Value, _memento.ReferralPlantId);

            Changed.Raise();
        }

        public IReferralTraderData ReferralTraderData { get; private set; }

        public event Action Changed;

        public void Clear()
        {
            // The memento is reset together with the property, so a storage created later from the
            // same memento restores nothing.
            ReferralTraderData = null;
            _memento.ReferralPlantId = null;
            _memento.ReferralTraderId = null;

            Changed.Raise();
        }
    }
}
