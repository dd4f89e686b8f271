/*
 * Base deal extended with a nullable position open time.
 */
using System;

namespace Common.Domain.Deals
{
	public interface IDeal : IBaseDeal
	{
		DateTime? PositionOpenTime { get; }
	}
}
