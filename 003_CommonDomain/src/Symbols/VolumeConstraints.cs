/*
 * Mutable volume limits holding min, max, step and lot size, which the base class turns into lot
 * quantities. Update copies all four from another constraints object in place, so holders of this
 * instance see the new values.
 */
namespace Common.Domain.Symbols
{
	public class VolumeConstraints : VolumeConstraintsBase
	{
		private decimal _min;
		private decimal _step;
		private decimal _max;
		private decimal _lotSize;

		public VolumeConstraints(decimal min, decimal max, decimal step, decimal lotSize)
		{
			_min = min;
			_max = max;
			_step = step;
			_lotSize = lotSize;
		}

		public override decimal Min => _min;
		public override decimal Step => _step;
		public override decimal Max => _max;
		public override decimal LotSize => _lotSize;

		public void Update(IVolumeConstraints volumeConstraints)
		{
			_min = volumeConstraints.Min;
			_max = volumeConstraints.Max;
			_step = volumeConstraints.Step;
			_lotSize = volumeConstraints.LotSize;
		}
	}
}
