/*
 * Treats a type as inside the UI thread zone when HasAttribute finds UIThreadZoneAttribute on it.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.ThreadZone
{
	[Export(InstanceKind.Single, typeof(IUIThreadZoneDetector))]
	public class UIThreadZoneDetector : IUIThreadZoneDetector
	{
		public bool IsInUIThreadZone(Type type) => type.HasAttribute<UIThreadZoneAttribute>();
	}
}
