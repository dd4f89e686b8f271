using System;
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base
{
    /// <summary>
    /// Validates a stop loss or take profit editor of a symbol; disposed with the editor.
    /// </summary>
    public interface ISymbolProtectionViewModelValidator : IAbstractValidator, IDisposable
    {
    }
}
