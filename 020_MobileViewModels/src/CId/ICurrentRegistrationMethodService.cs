/*
 * Holds the current CIdAccountRegistrationMethod in one readable, writable property.
 */
using Mobile.Domain.CId;

namespace Mobile.ViewModels.CId
{
    public interface ICurrentRegistrationMethodService
    {
        CIdAccountRegistrationMethod RegistrationMethod { get; set; }
    }
}
