/*
 * Maps the memento's IsAlreadySent property under the key "IsAlreadySent" with getter and setter
 * lambdas.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Analytic.Monitors
{
    public class FirebaseUTMDataAlreadySentMementoMap : ClassMap<FirebaseUTMDataAlreadySentMemento>
    {
        public FirebaseUTMDataAlreadySentMementoMap()
        {
            Map("IsAlreadySent", t => t.IsAlreadySent, (memento, newValue) => memento.IsAlreadySent = newValue);
        }
    }
}
