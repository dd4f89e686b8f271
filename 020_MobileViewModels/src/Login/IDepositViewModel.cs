/*
 * Deposit amount with predefined decimal choices, a settable value, a change event and validation.
 */
using System;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Login
{
    public interface IDepositViewModel : IViewModelWithValidation
    {
        decimal[] PredefinedValues { get; }
        decimal Value { get; set; }
        event Action ValueChanged;
    }
}
