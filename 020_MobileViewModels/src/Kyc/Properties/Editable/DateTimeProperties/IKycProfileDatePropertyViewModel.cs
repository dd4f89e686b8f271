/*
 * Describes an editable property holding DateTime?, plus a text form of the value and a
 * non-nullable DefaultValue.
 */
using System;

namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties
{
    public interface IKycProfileDatePropertyViewModel
        : IKycProfileEditablePropertyViewModel<DateTime?>
    {
        string TextValue { get; }
        DateTime DefaultValue { get; }
    }
}
