/*
 * Translates the wire status of a plant into the domain PlantStatus enum, with one case for each
 * of the four known proto values.
 */
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.PlantStatuses;

namespace Mobile.Infrastructure.Extensions
{
    public static class ProtoCHPlantStatusExtensions
    {
        public static PlantStatus ToDomain(this ProtoCHPlantStatus proto)
        {
            switch (proto)
            {
                case ProtoCHPlantStatus.CHPS_REGISTERED:
                    return PlantStatus.Registered;
                case ProtoCHPlantStatus.CHPS_MODERATED:
                    return PlantStatus.Moderated;
                case ProtoCHPlantStatus.CHPS_NOT_MODERATED:
                    return PlantStatus.NotModerated;
                case ProtoCHPlantStatus.CHPS_REMOVED:
                    return PlantStatus.Removed;
                // Unlike the follower status mapping, an unlisted proto value does not throw here
                // but falls back to Unknown, so a new status reaches callers as Unknown until a
                // case is added.
                default:
                    return PlantStatus.Unknown;
            }
        }
    }
}
