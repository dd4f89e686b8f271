/*
 * Reads Environment.TickCount64, which is 64-bit and so does not wrap after about 24.9 days the
 * way Environment.TickCount does.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Time.Ticks;

namespace Core.Framework.Extension.Implementation.Time.Tics
{
	[Export(InstanceKind.Single, typeof(ILongTickProvider), typeof(LongTickProvider))]
	public class LongTickProvider : ILongTickProvider
	{
		/// <summary>
		/// Milliseconds since the system started.
		/// </summary>
		public long MillisecondsCount => Environment.TickCount64;
	}
}
