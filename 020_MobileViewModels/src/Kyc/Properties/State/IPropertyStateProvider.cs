/*
 * Three boolean flags for one property (blank, error and warning), each with its own change event;
 * the provider is disposable.
 */
using System;

namespace Mobile.ViewModels.Kyc.Properties.State
{
    public interface IPropertyStateProvider : IDisposable
    {
        event Action IsBlankChanged;
        event Action HasErrorChanged;
        event Action HasWarningChanged;

        bool IsBlank { get; }
        bool HasError { get; }
        bool HasWarning { get; }
    }
}
