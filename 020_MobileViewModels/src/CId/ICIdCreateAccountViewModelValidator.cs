/*
 * Types the CId create-account validator as an abstract validator with no extra members.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.CId
{
    public interface ICIdCreateAccountViewModelValidator : IAbstractValidator
    {
    }
}
