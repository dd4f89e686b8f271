/*
 * Combines the abstract validator with the CId create-account validator contract for this
 * namespace's variant.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    public interface ISolsatoCIdCreateAccountViewModelValidator : IAbstractValidator, ICIdCreateAccountViewModelValidator
    {
    }
}
