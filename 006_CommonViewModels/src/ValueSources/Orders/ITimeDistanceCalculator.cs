/*
 * Computes the time distance between two moments, and may return null.
 */
using System;
using JetBrains.Annotations;

namespace Common.ViewModels.ValueSources.Orders
{
	public interface ITimeDistanceCalculator
	{
		[CanBeNull]
		TimeDistance Calculate([CanBeNull] DateTime from, DateTime to);
	}
}
