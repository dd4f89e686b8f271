/*
 * Lists plant states; Demo is 0, so an unset PlantStatus defaults to Demo.
 */
namespace Mobile.Domain.Copy.PlantStatuses
{
    public enum PlantStatus
    {
        Demo,
        Full,
        Isolated,
        Guest,
        Unknown,
        Registered,
        Moderated,
        NotModerated,
        Removed
    }
}
