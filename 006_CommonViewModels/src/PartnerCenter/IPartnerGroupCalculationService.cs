/*
 * Exposes partner, client, sub-partner and total group volumes, with an Updated event that signals
 * new values.
 */
using System;

namespace Common.ViewModels.PartnerCenter
{
	public interface IPartnerGroupCalculationService
	{
		decimal PartnerVolume { get; }
		decimal ClientVolume { get; }
		decimal SubPartnerVolume { get; }
		decimal TotalGroupVolume { get; }

		event Action Updated;
	}
}
