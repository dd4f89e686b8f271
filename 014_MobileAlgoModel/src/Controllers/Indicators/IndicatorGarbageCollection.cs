/*
 * Application-wide single instance that turns requests from disposed indicators into a forced full
 * garbage collection. The collection runs when the deferred event built in the constructor raises,
 * not at the moment of the request.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.AlgoModel.Controllers.Indicators
{
	[Export(InstanceKind.Single, typeof (IIndicatorGarbageCollection))]
	public class IndicatorGarbageCollection : IIndicatorGarbageCollection
	{
		readonly IDeferredEvent _deferredEvent;

		public IndicatorGarbageCollection(IDeferredEventsFactory deferredEventsFactory)
		{
			_deferredEvent = deferredEventsFactory.Create(TimeSpan.FromSeconds(10), 2);
			_deferredEvent.Raised += OnCollect;
		}

		/// <summary>
		/// Performs a full, blocking collection of all generations.
		/// </summary>
		static void OnCollect()
		{
			GC.Collect();
		}

		public void ScheduleCollect()
		{
			_deferredEvent.RaiseIfNeeded();
		}
	}
}
