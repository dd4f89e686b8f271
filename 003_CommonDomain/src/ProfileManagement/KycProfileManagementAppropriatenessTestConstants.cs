/*
 * Appropriateness test score bounds: a barrier of 30 and a maximum of 100.
 */
namespace Common.Domain.ProfileManagement
{
    public static class KycProfileManagementAppropriatenessTestConstants
    {
        public const int ScoreBarrier = 30;
        public const int MaxScore = 100;
    }
}
