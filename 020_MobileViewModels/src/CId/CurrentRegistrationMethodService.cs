using Core.Container.Attributes;
using Core.Container.Attributes.InstanceKinds;
using Mobile.Domain.CId;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// One shared instance, so the method set during sign-up stays readable elsewhere until
    /// overwritten.
    /// </summary>
    [Export(typeof(ICurrentRegistrationMethodService), InstanceKind.Singleton)]
    public class CurrentRegistrationMethodService : ICurrentRegistrationMethodService
    {
        public CIdAccountRegistrationMethod RegistrationMethod { get; set; }
    }
}
