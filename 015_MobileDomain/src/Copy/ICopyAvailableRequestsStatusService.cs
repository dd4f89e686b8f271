/*
 * Extends the status reader with four calls that each mark a data set as loaded.
 */
namespace Mobile.Domain.Copy
{
	public interface ICopyAvailableRequestsStatusService : ICopyAvailableRequestsStatusReader
	{
		void SetFilteredStrategiesLoaded();
		void SetRoiLoaded();
		void SetFollowersLoaded();
		void SetPlantStatusesLoaded();
	}
}
