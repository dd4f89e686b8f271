/*
 * Shared base for the custom in-app event handlers: a subclass builds an event's data dictionary
 * and calls LogEvent. LogEvent adds the current user's id to that dictionary and passes the event
 * to the log event service.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Common.Domain.Connection;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
  public abstract class CustomInAppEventHandlerBase : ICustomInAppEventHandler
  {
    private readonly ILogEventService _logEventService;
    private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

    protected CustomInAppEventHandlerBase(ILogEventService logEventService, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
    {
      _logEventService = logEventService;
      _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
    }

    protected void LogEvent(string eventName, Dictionary<string, string> eventData)
    {
      // This writes into the caller's own dictionary and replaces any userId entry already in it.
      eventData["userId"] = GetUserId();
      _logEventService.LogEvent(eventName, eventData);
    }

    /// <summary>
    /// With no logged-in user, this yields "unknown".
    /// </summary>
    private string GetUserId()
      => _cIdMainConnectionStatusProvider.LoggedInUser?.UserId.ToString()
         ?? EventValues.UnknownValue;
  }
}
