/*
 * Base section contract: a number, a title, an expanded flag and an expand command. It also has a
 * SectionState of Draft, Completed, Error or Warning with error and warning messages, and a
 * StateChanged event that passes the section itself.
 */
using System;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Validation;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface IKycProfileSectionViewModel : IViewModelWithValidation
    {
        int Number { get; }
        bool IsExpanded { get; }
        string Title { get; }

        SectionState State { get; }

        IMobileCommand ExpandCommand { get; }

        string ErrorMessage { get; }

        string WarningMessage { get; }

        event Action<IKycProfileSectionViewModel> StateChanged;
    }

    public enum SectionState
    {
        Draft,
        Completed,
        Error,
        Warning,
    }
}
