using System;

namespace Mobile.Infrastructure.Services
{
	/// <summary>
	/// Offers a deposit when a trade fails for lack of money.
	/// </summary>
	public interface INotEnoughMoneyDialogService : IDisposable
	{
	}
}
