/*
 * Checks a comment string against a limit through HasError and exposes an ErrorMessage for
 * display.
 */
using System.Diagnostics.CodeAnalysis;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IStringLimitValidator
    {
        string ErrorMessage { get; }

        bool HasError(string viewmodelComment);
    }
}
