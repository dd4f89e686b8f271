/*
 * Immutable report entry holding the feature key, the first type created under it, and the type
 * and feature key of the instance then being created. The last two are both null for top-level
 * requests.
 */
using System;

namespace Core.Container.Features.Monitor
{
    internal class FeatureReportItem : IFeatureReportItem
    {
        public string FeatureKey { get; }
        public Type FirstRequestedType { get; }
        public Type CustomerType { get; }
        public string CustomerFeatureKey { get; }

        public FeatureReportItem(string featureKey, Type firstRequestedType, Type customerType, string customerFeatureKey)
        {
            FeatureKey = featureKey;
            FirstRequestedType = firstRequestedType;
            CustomerType = customerType;
            CustomerFeatureKey = customerFeatureKey;
        }
    }
}
