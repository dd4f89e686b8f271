using System;
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// Validates a protection editor of an open position; disposed with the editor.
    /// </summary>
    public interface IModifyPositionProtectionViewModelValidator : IAbstractValidator, IDisposable
    {
    }
}
