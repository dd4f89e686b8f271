using JetBrains.Annotations;

namespace Common.ViewModels.Positions
{
	/// <summary>
	/// Scales a per-lot commission, for example by the multiplier given to the factory.
	/// </summary>
	public interface ICommissionCalculator
	{
		/// <param name = "value">The value of commission for 1 lot.</param>
		/// <returns>Calculated value</returns>
		decimal Calculate(decimal value);
	}
}
