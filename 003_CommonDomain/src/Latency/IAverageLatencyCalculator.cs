/*
 * Reduces a sequence of latency values to a single average.
 */
using System.Collections.Generic;

namespace Common.Domain.Latency
{
    public interface IAverageLatencyCalculator
	{
		double GetAverage(IEnumerable<double> values);
	}
}
