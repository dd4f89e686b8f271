using System.Globalization;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Trading
{
    public static class ProtoExecutionEventTradingExtensions
    {
        public static bool IsOrderPartiallyFilled(this ProtoExecutionEvent executionEvent)
        {
            return executionEvent.ExecutionType == ProtoExecutionType.OrderPartialFill;
        }

        /// <summary>
        /// The last update time of the event's order, else of its position, as Unix milliseconds;
        /// an empty string when the event carries neither.
        /// </summary>
        public static string GetUpdateTimeAsString(this ProtoExecutionEvent executionEvent)
        {
            if (executionEvent.Order != null && executionEvent.Order.ShouldSerializeUtcLastUpdateTimestamp())
            {
                return executionEvent.Order.UtcLastUpdateTimestamp.ToString(CultureInfo.InvariantCulture);
            }

            if (executionEvent.Position != null && executionEvent.Position.ShouldSerializeUtcLastUpdateTimestamp())
            {
                return executionEvent.Position.UtcLastUpdateTimestamp.ToString(CultureInfo.InvariantCulture);
            }

            return string.Empty;
        }
    }
}
