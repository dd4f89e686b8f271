/*
 * Immutable description of one stored instance: its lifetime, ownership, type and optional feature
 * key, plus how its holder is located. Build-time keys carry a slot index into a preallocated
 * array; runtime keys carry -1 and are looked up by the key object itself.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using JetBrains.Annotations;

namespace Core.Container.Storage
{
	public class InstanceKey
	{
		public InstanceKind InstanceKind { get; }
		public IndexKind IndexKind { get; }
		public int Index { get; }
		public Owned Owned { get; }
		public System.Type ObjectType { get; }
		[CanBeNull] public string FeatureKey { get; }

		private InstanceKey(InstanceKind instanceKind, IndexKind indexKind, int instanceIndex, Owned owned, System.Type objectType, [CanBeNull]string featureKey)
		{
			InstanceKind = instanceKind;
			Index = instanceIndex;
			Owned = owned;
			ObjectType = objectType;
			FeatureKey = featureKey;
			IndexKind = indexKind;
		}

		public static InstanceKey CreateBuildTimeKey(InstanceKind instanceKind, Owned owned, System.Type objectType, int instanceIndex, [CanBeNull] string featureKey)
		{
			return new InstanceKey(instanceKind, IndexKind.BuildTime, instanceIndex, owned, objectType, featureKey);
		}

		/// <summary>
		/// No Equals override exists, so runtime lookups match only the same key object.
		/// </summary>
		public static InstanceKey CreateRuntimeKey(InstanceKind instanceKind, Owned owned, System.Type objectType, [CanBeNull] string featureKey)
		{
			return new InstanceKey(instanceKind, IndexKind.Runtime, -1, owned, objectType, featureKey);
		}
	}
}
