/*
 * Single shared factory that holds the user time service, the month formatter and the timer
 * factory. Each Create call builds a new BlotterTimeValueSource for one item. Every source it
 * creates starts its own one-minute timer and registers its own listeners. Disposing that source
 * stops the timer and removes the listeners, so the factory itself keeps no per-item state.
 */
using Common.Domain.Time;
using Common.Domain.Timers;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Services;
using System;

namespace Mobile.ViewModels.Blotter.ValueSources
{
	[Export(InstanceKind.Single, typeof(IBlotterTimeValueSourceFactory))]
	public class BlotterTimeValueSourceFactory : IBlotterTimeValueSourceFactory
	{
		private readonly IShortMonthFormatService _shortMonthFormatService;
		private readonly IActiveStateMainThreadTimerFactory _activeStateMainThreadTimerFactory;
		private readonly IUserTimeService _timeService;

		public BlotterTimeValueSourceFactory(IUserTimeService timeService, IShortMonthFormatService shortMonthFormatService,
			IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory)
		{
			this._timeService = timeService;
			this._shortMonthFormatService = shortMonthFormatService;
			this._activeStateMainThreadTimerFactory = activeStateMainThreadTimerFactory;
		}

		public IValueSourcePerDependency<String> Create(IBlotterItem item)
		{
			return new BlotterTimeValueSource(item, this._timeService, this._shortMonthFormatService,
				this._activeStateMainThreadTimerFactory);
		}
	}
}
