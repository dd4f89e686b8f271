/*
 * One offset entry: deal id, volume, execution price as a double, and execution time.
 */
using System;

namespace Common.Domain.Deals
{
    public interface IOffset
	{
        long DealId { get; }

        decimal Volume { get; }

        double ExecutionPrice { get; }

		DateTime ExecutionTime { get; }
	}
}
