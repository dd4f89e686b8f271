/*
 * Logs app events: a registration event by registration method, and named events with string
 * key-value data.
 */
using System.Collections.Generic;
using Mobile.Domain.CId;

namespace Mobile.ViewModels.Services
{
    public interface IFacebookAppEventsLogger
    {
        void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod);

        void LogEvent(string eventName, Dictionary<string, string> data);
    }
}
