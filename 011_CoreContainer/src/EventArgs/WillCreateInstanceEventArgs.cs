/*
 * Carries the details of an instance about to be created: its type, an optional feature key, and
 * the instance and lifetime scope kinds. It is a struct, so each raise passes a copy.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Registration.ResolutionContext.Parameters;
using JetBrains.Annotations;

namespace Core.Container.EventArgs
{
    public struct WillCreateInstanceEventArgs
    {
        public Type Type { get; }
        /// <summary>
        /// Null when the instance belongs to no feature, and the lazy feature monitor ignores such
        /// events.
        /// </summary>
        [CanBeNull] public string FeatureKey { get; }
        public LifetimeScopeKind LifetimeScopeKind { get; }
        public InstanceKind InstanceKind { get; }

        public WillCreateInstanceEventArgs(
            Type type,
            [CanBeNull] string featureKey,
            InstanceKind instanceKind,
            LifetimeScopeKind lifetimeScopeKind)
        {
            Type = type;
            FeatureKey = featureKey;
            LifetimeScopeKind = lifetimeScopeKind;
            InstanceKind = instanceKind;
        }
    }
}
