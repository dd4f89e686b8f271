/*
 * Shared stateless error of the Unknown type with a null description, reachable through Instance.
 */
using System;

namespace Common.Domain.Chart.ChartSource
{
	public class UnknownChartSourceError : IChartSourceError
	{
		public static IChartSourceError Instance { get; } = new UnknownChartSourceError();

		public ChartSourceErrorType Type => ChartSourceErrorType.Unknown;

		public string Description => null;
	}
}
