/*
 * Declares gross and net profit values, each nullable, with update notification.
 */
using Common.Domain.Equality;

namespace Common.Domain.Trade.Calculations
{
	public interface IPositionProfits : INotifyUpdated
	{
		decimal? GrossProfit
		{
			get;
		}

		decimal? NetProfit
		{
			get;
		}

		decimal? NetProfitWithoutClosingCommissions
		{
			get;
		}
	}
}
