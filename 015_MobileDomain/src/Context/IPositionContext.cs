/*
 * A disposable position context that adds separate events for position updates and recalculations.
 */
using System;
using Common.Domain.Trading.Positions;

namespace Mobile.Domain.Context
{
	public interface IPositionContext: IContext<IPosition>, IDisposable
	{
		event Action PositionUpdated;
		event Action PositionRecalculated;
	}
}
