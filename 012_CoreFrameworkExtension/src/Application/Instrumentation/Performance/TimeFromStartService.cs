using System.Diagnostics;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// Counts from the first use of the class, which the application makes at its start.
	/// </summary>
	public class TimeFromStartService : ITimeFromStartProvider
	{
		public static readonly TimeFromStartService Instance = new TimeFromStartService();

		private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

		private TimeFromStartService()
		{
		}

		/// <summary>
		/// Counts again from zero; the app calls it when its process starts.
		/// </summary>
		public void Start()
		{
			_stopwatch.Restart();
		}

		public long GetMillisecondsPassedFromStart()
		{
			return _stopwatch.ElapsedMilliseconds;
		}
	}
}
