/*
 * Random time span between two inclusive bounds.
 */
using System;

namespace Core.Framework.Extension.Random
{
	public interface IRandomTimeSpanService
	{
		TimeSpan GetTimeSpanInclusive(TimeSpan from, TimeSpan to);
	}
}
