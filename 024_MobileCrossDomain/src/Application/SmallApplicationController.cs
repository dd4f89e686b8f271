/*
 * Builds a SmallApplication lazily from data delivered over the message channel and keeps it in
 * step with later theme and time-offset messages. The constructor subscribes only to the
 * initialization reply. GetApplication sends an initialization request expecting that reply, and
 * the reply's handler creates the application and then subscribes to the four change messages.
 * Data messages update stored values silently, while event messages raise the application's events
 * through ISafeExecuteService. Dispose removes all five subscriptions.
 */
using System;
using Common.Domain.Application;
using Mobile.CrossDomain.Application.Messages;
using Mobile.CrossDomain.Dispatchers;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.Application
{
  public sealed class SmallApplicationController : ISmallApplicationController
  {
    private readonly IMessageHandlingStrategy _messageHandlingStrategy;
    private readonly ISafeExecuteService _safeExecuteService;
    private SmallApplication _application;
    /// <summary>
    /// Set only after the application exists and the change handlers are subscribed.
    /// </summary>
    private bool _isInitialized;

    public SmallApplicationController(IMessageHandlingStrategy messageHandlingStrategy, ISafeExecuteService safeExecuteService)
    {
      _messageHandlingStrategy = messageHandlingStrategy;
      _safeExecuteService = safeExecuteService;
      _messageHandlingStrategy.Subscribe<InitializedApplicationControllerDataMessage>(OnInitializedApplicationControllerMessageReceived);
    }

    #region IApplicationController Members

    public dorlaTor.API.Application GetApplication()
    {
      if(!_isInitialized)
      {
        // Sent on every call until the reply is handled. If no reply has been handled when this
        // returns, _application is still null and null is returned.
        _messageHandlingStrategy.SendMessageWithResponse<InitializeApplicationControllerMessage, InitializedApplicationControllerDataMessage>(new InitializeApplicationControllerMessage());
      }

      return _application;
    }

    #endregion

    private void OnInitializedApplicationControllerMessageReceived(InitializedApplicationControllerDataMessage message)
    {
      // A second initialization reply throws instead of replacing the existing application.
      if(_isInitialized)
      {
        throw new InvalidOperationException();
      }

      // A null or unparseable string, for example "beta", gives version 0.0 instead of failing.
      if(!Version.TryParse(message.Version, out var version))
      {
        version = new Version(0, 0);
      }

      _application = new SmallApplication(TranslateToApi(message.ColorTheme), version, message.UserTimeOffset);
      // The change handlers are subscribed only after _application is assigned, so none of them
      // can run against a null application.
      _messageHandlingStrategy.Subscribe<ColorThemeChangedDataMessage>(OnColorThemeChangedDataMessageReceived);
      _messageHandlingStrategy.Subscribe<ColorThemeChangedEventMessage>(OnColorThemeChangedEventMessageReceived);
      _messageHandlingStrategy.Subscribe<UserTimeOffsetChangedDataMessage>(OnUserTimeOffsetChangedDataMessageReceived);
      _messageHandlingStrategy.Subscribe<UserTimeOffsetChangedEventMessage>(OnUserTimeOffsetChangedEventMessageReceived);
      _isInitialized = true;
    }

    private void OnUserTimeOffsetChangedDataMessageReceived(UserTimeOffsetChangedDataMessage message)
    {
      // Stores the value only; the change reaches subscribers only when a
      // UserTimeOffsetChangedEventMessage arrives after this.
      _application.UserTimeOffset = message.UserTimeOffset;
    }

    private void OnUserTimeOffsetChangedEventMessageReceived(UserTimeOffsetChangedEventMessage message)
    {
      // The event arguments hold whatever offset the data message last stored. The data message
      // must therefore be handled before its event message for the new value to be reported.
      _safeExecuteService.Execute("Application.UserTimeOffsetChanged", _application.RaiseUserTimeOffsetChanged);
    }

    private void OnColorThemeChangedDataMessageReceived(ColorThemeChangedDataMessage message)
    {
      // Translation throws ArgumentOutOfRangeException for any theme other than Light or Dark, and
      // in that case the stored theme stays unchanged.
      _application.ColorTheme = TranslateToApi(message.ColorTheme);
    }

    private void OnColorThemeChangedEventMessageReceived(ColorThemeChangedEventMessage message)
    {
      _safeExecuteService.Execute("Application.ColorThemeChanged", _application.RaiseColorThemeChanged);
    }

    /// <summary>
    /// Maps the two domain theme values to their API counterparts. Any other value, such as an
    /// undefined enum cast, throws ArgumentOutOfRangeException.
    /// </summary>
    private dorlaTor.API.ColorTheme TranslateToApi(Common.Domain.Application.ColorTheme domainColorTheme)
    {
      switch(domainColorTheme)
      {
        case Common.Domain.Application.ColorTheme.Light:
          return dorlaTor.API.ColorTheme.Light;
        case Common.Domain.Application.ColorTheme.Dark:
          return dorlaTor.API.ColorTheme.Dark;
        default:
          throw new ArgumentOutOfRangeException(nameof(domainColorTheme), domainColorTheme, null);
      }
    }

    #region IDisposable Members

    public void Dispose()
    {
      // Unsubscribes all five handlers, including the four that are subscribed only after
      // initialization.
      _messageHandlingStrategy.Unsubscribe<InitializedApplicationControllerDataMessage>(OnInitializedApplicationControllerMessageReceived);
      _messageHandlingStrategy.Unsubscribe<ColorThemeChangedDataMessage>(OnColorThemeChangedDataMessageReceived);
      _messageHandlingStrategy.Unsubscribe<ColorThemeChangedEventMessage>(OnColorThemeChangedEventMessageReceived);
      _messageHandlingStrategy.Unsubscribe<UserTimeOffsetChangedDataMessage>(OnUserTimeOffsetChangedDataMessageReceived);
      _messageHandlingStrategy.Unsubscribe<UserTimeOffsetChangedEventMessage>(OnUserTimeOffsetChangedEventMessageReceived);
    }

    #endregion
  }
}
