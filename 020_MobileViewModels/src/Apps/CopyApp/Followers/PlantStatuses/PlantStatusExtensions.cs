/*
 * Maps a broker plant status to localized strings for the copy followers screens. Full, Demo,
 * Isolated and Guest each have their own resource in every method. Unknown, Registered, Moderated,
 * NotModerated and Removed give null from the two title methods and one shared resource from the
 * notification title and description methods. Any other value throws ArgumentOutOfRangeException,
 * so a new status needs a case in all four switches.
 */
using System;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses
{
    public static class PlantStatusExtensions
    {
        /// <summary>
        /// The broker group header uses this; a null return for the five inactive-type statuses
        /// leaves the header without a title.
        /// </summary>
        public static string ToPlantStatusTitle(this PlantStatus plantStatus)
        {
            switch (plantStatus)
            {
                case PlantStatus.Full:
                    return MobileStrings.Copy_FullMember;
                case PlantStatus.Demo:
                    return MobileStrings.Copy_DemoMember;
                case PlantStatus.Isolated:
                    return MobileStrings.Copy_IsolatedMember;
                case PlantStatus.Guest:
                    return MobileStrings.Copy_GuestMember;
                case PlantStatus.Unknown:
                case PlantStatus.Registered:
                case PlantStatus.Moderated:
                case PlantStatus.NotModerated:
                case PlantStatus.Removed:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException(nameof(plantStatus));
            }
        }

        /// <summary>
        /// The parameter is a nullable status; a null argument matches no case and falls to the
        /// default branch, so it throws instead of returning null.
        /// </summary>
        public static string ToPlantStatusTitleWithDescription(this PlantStatus? plantStatus)
        {
            switch (plantStatus)
            {
                case PlantStatus.Full:
                    return MobileStrings.Copy_FullMemberBrokerWithDescription;
                case PlantStatus.Demo:
                    return MobileStrings.Copy_DemoMemberBrokerWithDescription;
                case PlantStatus.Isolated:
                    return MobileStrings.Copy_IsolatedMemberBrokerWithDescription;
                case PlantStatus.Guest:
                    return MobileStrings.Copy_GuestBrokerWithDescription;
                case PlantStatus.Unknown:
                case PlantStatus.Registered:
                case PlantStatus.Moderated:
                case PlantStatus.NotModerated:
                case PlantStatus.Removed:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException(nameof(plantStatus));
            }
        }

        /// <summary>
        /// This is the tooltip caption; unlike ToPlantStatusTitle it never returns null for a
        /// handled status, for example Removed gives the inactive broker service resource.
        /// </summary>
        public static string ToPlantStatusNotificationTitle(this PlantStatus plantStatus)
        {
            switch (plantStatus)
            {
                case PlantStatus.Full:
                    return MobileStrings.Copy_FullMemberBroker;
                case PlantStatus.Demo:
                    return MobileStrings.Copy_DemoMemberBroker;
                case PlantStatus.Isolated:
                    return MobileStrings.Copy_IsolatedMemberBroker;
                case PlantStatus.Guest:
                    return MobileStrings.Copy_GuestBroker;
                case PlantStatus.Unknown:
                case PlantStatus.Registered:
                case PlantStatus.Moderated:
                case PlantStatus.NotModerated:
                case PlantStatus.Removed:
                    return MobileStrings.Copy_BrokerServiceIsInactive;
                default:
                    throw new ArgumentOutOfRangeException(nameof(plantStatus));
            }
        }

        /// <summary>
        /// This is the tooltip body; each of the four active statuses has its own resource, and the
        /// five inactive-type statuses share a single one.
        /// </summary>
        public static string ToPlantStatusDescription(this PlantStatus plantStatus)
        {
            switch (plantStatus)
            {
                case PlantStatus.Full:
                    return MobileStrings.Copy_YouCanFollowAnyLiveOrDemoStrategy;
                case PlantStatus.Demo:
                    return MobileStrings.Copy_YouCanCopyOnlyFreeStrategies;
                case PlantStatus.Isolated:
                    return MobileStrings.
                        Copy_YouCanCopyOnlyStrategyProvidersOfTheParticularBrokerOfThisAccount;
                case PlantStatus.Guest:
                    return MobileStrings.Copy_YouCannotCopyAnyStrategies;
                case PlantStatus.Unknown:
                case PlantStatus.Registered:
                case PlantStatus.Moderated:
                case PlantStatus.NotModerated:
                case PlantStatus.Removed:
                    return MobileStrings.Copy_PleaseContactYourBrokerForMoreInfo;
                default:
                    throw new ArgumentOutOfRangeException(nameof(plantStatus));
            }
        }
    }
}
