using Mobile.AlgoModel;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// This is service is needed only for <see cref="IPositionsLinesCalculator"/>.
	/// </summary>
	public interface IMainThreadPositionMinMaxValueSourceFactory
	{
		/// <summary>
		/// A null position id means no specific position.
		/// </summary>
		IMainThreadPositionMinMaxValueSource Create(long? positionId, bool scaleToFitPosition);
	}
}
