/*
 * One latency reading, together with a way to get the server time.
 */
using System;

namespace Common.Domain.Latency
{
    public interface ILatencyMeasurement
	{
		double Latency { get; }

		DateTime GetServerTime();
	}
}
