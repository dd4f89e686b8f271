namespace Mobile.Infrastructure.Pushes.Token
{
	/// <summary>
	/// Receives the push token from the platform library.
	/// </summary>
	public interface IPushTokenReceiver
	{
	}
}
