using System;
using Common.Domain;

namespace Mobile.Domain.Context
{
	/// <summary>
	/// The trade side a protection allows; follows the protection until disposed.
	/// </summary>
	public interface ITradeSideContext : IContext<TradeSide>, IDisposable
	{
	}
}
