/*
 * Maps the memento's IsFirstOpening property under the key "IsFirstOpening", reading through the
 * getter lambda and writing through the setter lambda.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Analytic.Events
{
    public class RegistrationScreenOpenedEventHandlerMementoMap : ClassMap<RegistrationScreenOpenedEventHandlerMemento>
    {
        public RegistrationScreenOpenedEventHandlerMementoMap()
        {
            Map("IsFirstOpening", memento => memento.IsFirstOpening, (memento, value) => memento.IsFirstOpening = value);
        }
    }
}
