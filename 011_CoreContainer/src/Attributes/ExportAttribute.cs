using System;

namespace Core.Container.Attributes
{
	/// <summary>
	/// Marks a class that the container registers by itself, under the services it names.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute(InstanceKind instanceKind, params Type[] services)
			: this(instanceKind, null, services)
		{
		}

		public ExportAttribute(InstanceKind instanceKind, string featureKey, params Type[] services)
		{
			InstanceKind = instanceKind;
			FeatureKey = featureKey;
			Services = services ?? Type.EmptyTypes;
		}

		public InstanceKind InstanceKind { get; }

		public string FeatureKey { get; }

		public Type[] Services { get; }
	}
}
