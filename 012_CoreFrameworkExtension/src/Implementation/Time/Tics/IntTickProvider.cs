using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Time.Ticks;

namespace Core.Framework.Extension.Implementation.Time.Tics
{
	[Export(InstanceKind.Single, typeof(IIntTickProvider), typeof(IntTickProvider))]
	public class IntTickProvider : IIntTickProvider
	{
		/// <summary>
		/// Milliseconds since the system started; wraps to negative after about 24.9 days.
		/// </summary>
		public int MillisecondsCount => Environment.TickCount;
	}
}
