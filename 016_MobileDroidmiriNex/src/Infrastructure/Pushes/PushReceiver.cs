/*
 * Turns an incoming Firebase message's data map into PushData and hands it to the push processing
 * service on the main thread. A message with an empty data map is logged as a warning and dropped,
 * so it never reaches processing.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Firebase.Messaging;
using Mobile.Infrastructure.Extensions;
using Mobile.Infrastructure.Pushes.Messages;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
  public class PushReceiver : IPushReceiver
  {
    #region Fields

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushReceiver));

    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly IPushProcessingService _pushProcessingService;

    #endregion

    public PushReceiver(IMainThreadDispatcher mainThreadDispatcher,
      IPushProcessingService pushProcessingService)
    {
      _mainThreadDispatcher = mainThreadDispatcher;
      _pushProcessingService = pushProcessingService;
    }

    #region Methods

    /// <summary>
    /// Async void, because it is called from the messaging service's synchronous override. The
    /// enqueue runs later on the dispatcher at middle priority, with a token that never cancels it.
    /// </summary>
    public async void OnMessageReceived(RemoteMessage remoteMessage)
    {
      if (remoteMessage.Data.Count == 0)
      {
        _logger.Warn($"Empty cloud message received");
        return;
      }

      PushData messageData = new PushData(remoteMessage.Data);
      _logger.Info($"Received message data: {messageData.FormatForLog()}");

      await _mainThreadDispatcher.ExecuteAsync(() => _pushProcessingService.Enqueue(messageData),
        DispatcherPriority.Middle, PublicCancellationToken.None);
    }

    #endregion
  }
}
