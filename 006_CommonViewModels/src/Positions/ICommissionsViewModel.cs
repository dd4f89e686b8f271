/*
 * Holds broker, partner, follower and total commission amounts, their formatted strings and a
 * digit count. Passing a Commissions value to UpdateProperties refreshes them, and the object is
 * disposable.
 */
using System;
using Common.Domain.Trade;
using JetBrains.Annotations;

namespace Common.ViewModels.Positions
{
	public interface ICommissionsViewModel : IDisposable
	{
		decimal BrokerCommission { get; }
		decimal PartnerCommission { get; }
		decimal FollowerCommission { get; }
		decimal TotalCommission { get; }

		[NotNull]
		string BrokerCommissionString { get; }

		[NotNull]
		string PartnerCommissionString { get; }

		[NotNull]
		string FollowerCommissionString { get; }

		[NotNull]
		string TotalCommissionsString { get; }

		int Digits { get; }

		void UpdateProperties([NotNull] Commissions commissions);
	}
}
