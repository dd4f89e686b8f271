/*
 * Holds persisted login-screen state: the EmailOrPellaro value, whether a login has succeeded, a
 * phone owner id and a phone number. The accompanying ClassMap registers each property by name
 * with a getter and a setter for the mapper.
 */
using Core.Mapper.Configuration;
using Common.Domain.Persistence;

namespace Mobile.ViewModels.CId
{
    public class CIdAuthenticationViewModelMemento : IRootMemento
    {
        public string EmailOrPellaro { get; set; }
        /// <summary>
        /// Set to true by CIdAuthenticationViewModelBase after a successful login.
        /// </summary>
        public bool WasLoggedIn { get; set; }
        /// <summary>
        /// Nullable, so a missing owner id stays distinct from any numeric id.
        /// </summary>
        public long? PhoneOwnerId { get; set; }
        public string PhoneNumber { get; set; }
    }

    public class CIdAuthenticationViewModelMementoMap : ClassMap<CIdAuthenticationViewModelMemento>
    {
        /// <summary>
        /// The names come from nameof, so renaming a property also changes the name passed to Map.
        /// </summary>
        public CIdAuthenticationViewModelMementoMap()
        {
            Map(nameof(CIdAuthenticationViewModelMemento.EmailOrPellaro), memento => memento.EmailOrPellaro, (memento, s) => memento.EmailOrPellaro = s);
            Map(nameof(CIdAuthenticationViewModelMemento.WasLoggedIn), memento => memento.WasLoggedIn, (memento, b) => memento.WasLoggedIn = b);
            Map(nameof(CIdAuthenticationViewModelMemento.PhoneOwnerId), memento => memento.PhoneOwnerId, (memento, i) => memento.PhoneOwnerId = i);
            Map(nameof(CIdAuthenticationViewModelMemento.PhoneNumber), memento => memento.PhoneNumber, (memento, p) => memento.PhoneNumber = p);
        }
    }
}
