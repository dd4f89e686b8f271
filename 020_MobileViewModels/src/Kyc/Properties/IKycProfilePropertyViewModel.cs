/*
 * Base contract shared by KYC profile fields: a title and its style, an enabled flag, dirty and
 * default-validity flags, a combined error-or-warning text, an optional group id and a three-level
 * state, with events for changes and for warning changes.
 */
using System;
using Mobile.ViewModels.Validation;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycProfilePropertyViewModel : IViewModelWithValidation
    {
        string Title { get; }
        TitleStyle TitleStyle { get; }
        bool HasWarnings { get; }
        bool IsEnabled { get; set; }
        bool IsDirty { get; }
        bool IsDefaultValueValid { get; }
        string ErrorOrWarning { get; }

        event Action Changed;
        event Action HasWarningsChanged;

        int? GroupId { get; }
        KycProfilePropertyViewModelState State { get; }
        bool IsCommonPropertyDataProvider { get; }

        void Refresh();
    }

    public enum TitleStyle
    {
        Primary,
        Secondary,
    }

    public enum KycProfilePropertyViewModelState
    {
        Normal,
        Warning,
        Error,
    }
}
