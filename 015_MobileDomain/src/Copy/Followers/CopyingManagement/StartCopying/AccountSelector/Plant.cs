/*
 * An immutable pair of a plant id string and its PlantStatus, both set in the constructor and
 * exposed through get-only properties.
 */
using Mobile.Domain.Copy.PlantStatuses;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public sealed class Plant
    {
        public Plant(string plantId, PlantStatus plantStatus)
        {
            PlantId = plantId;
            PlantStatus = plantStatus;
        }

        public PlantStatus PlantStatus { get; }

        public string PlantId { get; }
    }
}
