using System.Threading.Tasks;
using Mobile.CrossDomain.Metadata;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Enforces how many and which indicators can be added.
	/// </summary>
	public interface IIndicatorLimitService
	{
		/// <returns>
		///		type indicator allowed    -> True
		///		type indicator notallowed -> False					
		/// </returns>		
		bool CanAddOneMoreIndicator();

		/// <returns>
		///		type indicator allowed    -> True
		///		type indicator notallowed -> False					
		/// </returns>
		bool CanAddIndicator(IndicatorMetadata metadata);
		
		/// <summary>
		/// Shows the warning when a limit is hit.
		/// </summary>
		Task ShowWarning();
	}
}
