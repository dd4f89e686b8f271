/*
 * Holds the state every blotter item shares: a nullable id, a fixed item type, a UTC time and an
 * analytic type string. Update lets a newer copy overwrite the id and time and then notifies
 * subscribers through Updated.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Blotter.Events
{
    public abstract class BlotterItemBase : IBlotterItem
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterItemBase));

        private long? _dynamicAndNotUniqueId;

        protected BlotterItemBase(long? dynamicAndNotUniqueId, BlotterItemType itemType, DateTime utcItemTime,
            string analyticItemType)
        {
            DynamicAndNotUniqueId = dynamicAndNotUniqueId;
            ItemType = itemType;
            UtcItemTime = utcItemTime;
            AnalyticItemType = analyticItemType;
        }

        public long? DynamicAndNotUniqueId
        {
            get => _dynamicAndNotUniqueId;
            // Zero is logged as a warning but still stored; null fails the comparison, so it is
            // stored without a warning.
            private set
            {
                if (value == 0L)
                {
                    _logger.Warn(
                        $"Value can not be 0 for {GetType()}. Possibly, check for ProtoBlotterItem.ItemIdSpecified is missed in translator.");
                }

                _dynamicAndNotUniqueId = value;
            }
        }

        public BlotterItemType ItemType { get; }
        public DateTime UtcItemTime { get; private set; }
        public string AnalyticItemType { get; }

        public event Action Updated;

        /// <summary>
        /// Only the id and time come from newItem; ItemType, AnalyticItemType and subclass data
        /// stay as constructed unless an override copies them. Updated is raised after both
        /// assignments, so handlers read the new values.
        /// </summary>
        public virtual void Update(IBlotterItem newItem)
        {
            DynamicAndNotUniqueId = newItem.DynamicAndNotUniqueId;
            UtcItemTime = newItem.UtcItemTime;

            Updated.Raise();
        }
    }
}
