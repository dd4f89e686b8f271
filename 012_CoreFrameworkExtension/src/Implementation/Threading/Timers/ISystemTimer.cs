/*
 * Disposable timer whose due time and period can be changed, given as integers or as time spans.
 */
using System;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
	public interface ISystemTimer : IDisposable
	{
		bool Change(int dueTime, int period);
		bool Change(TimeSpan dueTime, TimeSpan period);
	}
}
