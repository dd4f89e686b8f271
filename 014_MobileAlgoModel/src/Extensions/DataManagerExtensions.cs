/*
 * Wraps a date-time keys container in a new DataManagerOpenTimeAdapter on each call and returns it
 * as an IOpenTimeAdapter.
 */
using Common.Domain.TrendBars.ExtrapolationBars;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Extensions {
    public static class DataManagerExtensions {
        public static IOpenTimeAdapter GetOnlyOpenTime(this IDateTimeKeysContainer dataManager) {
            return new DataManagerOpenTimeAdapter(dataManager);
        }
    }
}
