/*
 * Holds the last chosen registration method as one shared instance; the sign-up page sets Email
 * here before its request.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.Single, typeof(ICurrentRegistrationMethodService))]
    public class CurrentRegistrationMethodService : ICurrentRegistrationMethodService
    {
        public CIdAccountRegistrationMethod RegistrationMethod { get; set; }
    }
}
