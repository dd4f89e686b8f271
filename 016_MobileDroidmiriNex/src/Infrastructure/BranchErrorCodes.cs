/*
 * Named negative integer codes, each identifying one kind of failed request to the Branch servers.
 */
namespace Mobile.Droid.miriNex.Infrastructure
{
	public static class BranchErrorCodes
	{
		public const int PoorNetworkConnectivity = -113;
		public const int RequestToBranchServerTimedOut = -111;
		public const int InvalidRequest = -116;
		public const int UnableToReachBranchServers = -112;
		public const int SessionInitializationAlreadyHappened = -118;
	}
}
