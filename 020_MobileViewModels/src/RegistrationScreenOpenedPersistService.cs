/*
 * Holds no state of its own and is registered as one shared container instance. IsFirstOpening
 * reads and writes straight through to the same flag on the injected analytics memento.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels
{
    [Export(InstanceKind.Single, typeof(IRegistrationScreenOpenedPersistService))]
    public class RegistrationScreenOpenedPersistService : IRegistrationScreenOpenedPersistService
    {
        private readonly Analytic.Events.RegistrationScreenOpenedEventHandlerMemento _registrationScreenOpenedEventHandlerMemento;

        public RegistrationScreenOpenedPersistService(Analytic.Events.RegistrationScreenOpenedEventHandlerMemento registrationScreenOpenedEventHandlerMemento)
        {
            _registrationScreenOpenedEventHandlerMemento = registrationScreenOpenedEventHandlerMemento;
        }

        /// <summary>
        /// Writes land on the memento at once, so anyone sharing that memento sees the change.
        /// </summary>
        public bool IsFirstOpening
        {
            get { return _registrationScreenOpenedEventHandlerMemento.IsFirstOpening; }
            set { _registrationScreenOpenedEventHandlerMemento.IsFirstOpening = value; }
        }
    }
}
