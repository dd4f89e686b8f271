/*
 * Derives lot quantities by dividing min, max and step by LotSize, giving 0 when LotSize is zero
 * or negative.
 */
namespace Common.Domain.Symbols
{
	public abstract class VolumeConstraintsBase : IVolumeConstraints
	{
		public abstract decimal Min { get; }

		public abstract decimal Max { get; }

		public abstract decimal Step { get; }

		public abstract decimal LotSize { get; }

		public decimal MinQuantity => LotSize <= 0 ? 0 : Min / LotSize;

		public decimal MaxQuantity => LotSize <= 0 ? 0 : Max / LotSize;

		public decimal StepQuantity => LotSize <= 0 ? 0 : Step / LotSize;

		public bool IsVolumeValid(decimal volume) {
			// A volume must lie within the unit limits and be a whole multiple of Step, so step
			// 0.01 accepts 1.25 but not 1.255.
			return volume >= Min && volume <= Max && volume % Step <= 0;
		}
	}
}
