/*
 * Size expressed as a single stake amount, fixed at construction.
 */
namespace Mobile.Domain.Blotter.Events
{
	public sealed class SpreadBettingBlotterSize : IBlotterSize
	{
		public SpreadBettingBlotterSize(decimal stake)
		{
			Stake = stake;
		}

		public decimal Stake { get; }
	}
}
