/*
 * Event name strings for custom in-app analytics: PellaRo creation, the KYC screen opening, its
 * two steps and its submission, deposit after KYC, and demo and live order fills.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
  public static class EventNames
  {
    public const string PellaRoCreated = "pellaRoCreated";

    public const string KycScreenSubmitted = "kycSubmitted";

    public const string KycScreenOpened = "kycOpened";

    public const string KycStep1Filled = "kycStep1";

    public const string KycStep2Filled = "kycStep2";

    public const string DepositAfterKycOpened = "depositAfterKycOpened";

    public const string DemoOrderFilled = "demoOrderFilled";

    public const string LiveOrderFilled = "liveOrderFilled";
  }
}
