/*
 * Declares a detector that raises Delay and has a write-only Interval setting.
 */
using System;

namespace Core.Framework.Extension.Threading
{
	public interface IDelayDetector
	{
		TimeSpan Interval { set; }
		event Action Delay;
		void Detect();
	}
}
