/*
 * Named leverage caps for a failed and a passed appropriateness test, 30 and 500.
 */
namespace Mobile.ViewModels.Login.Live
{
    public static class AppropriatenessTestLeveragesThresholds
    {
        public const int MaxLeverageIfAppropriatenessTestFailed = 30;
        public const int MaxLeverageIfAppropriatenessTestPassed = 500;
    }
}
