namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
	/// <summary>
	/// Creates a new receiver, and so a new sign-in, for every call.
	/// </summary>
	public interface IGoogleTokenReceiverFactory
	{
		IGoogleTokenReceiver Create();
	}
}
