using Firebase.Messaging;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
  /// <summary>
  /// Takes the cloud messages that Firebase delivers to the app.
  /// </summary>
  public interface IPushReceiver
  {
    void OnMessageReceived(RemoteMessage remoteMessage);
  }
}
