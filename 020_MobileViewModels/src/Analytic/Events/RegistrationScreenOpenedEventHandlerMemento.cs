/*
 * Stores the first-opening flag for the registration screen; a new instance starts as true.
 */
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Analytic.Events
{
    public class RegistrationScreenOpenedEventHandlerMemento : IRootMemento, IStorableMemento
    {
        public bool IsFirstOpening { get; set; } = true;
    }
}
