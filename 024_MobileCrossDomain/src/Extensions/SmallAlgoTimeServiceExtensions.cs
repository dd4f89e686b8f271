/*
 * Shifts UTC times into algo time through an ISmallAlgoTimeService, with a nullable overload that
 * passes null through unchanged.
 */
using System;

namespace Mobile.CrossDomain.Extensions
{
	public static class SmallAlgoTimeServiceExtensions
	{
		/// <summary>
		/// This private helper handles only the nullable case. The non-nullable ToAlgoTime resolves
		/// to the service's own instance method instead.
		/// </summary>
		static DateTime? UtcToAlgoTime(this ISmallAlgoTimeService timeService, DateTime? dateTimeInUtc)
		{
			if (!dateTimeInUtc.HasValue)
				return null;

			return timeService.UtcToAlgoTime(dateTimeInUtc.Value);
		}

		public static DateTime? ToAlgoTime(this DateTime? dateTimeInUtc, ISmallAlgoTimeService timeService)
		{
			return timeService.UtcToAlgoTime(dateTimeInUtc);
		}

		public static DateTime ToAlgoTime(this DateTime dateTimeInUtc, ISmallAlgoTimeService timeService)
		{
			return timeService.UtcToAlgoTime(dateTimeInUtc);
		}
	}
}
