/*
 * Final section contract: a Properties list typed as object so that mixed kinds fit, and a warning
 * message with accept and decline commands. It also has two visibility flags that combine the
 * collapsed state with the warning's visibility, and an event for when that visibility changes.
 */
using System;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IFinalSectionViewModel : IKycProfileSectionViewModel
    {
        string WarningMessageContentText { get; }
        string WarningMessageDeclarationText { get; }
        bool IsWarningMessageInvisible { get; }
        IMobileCommand DeclineWarningCommand { get; }
        IMobileCommand AcceptWarningCommand { get; }
        UIThreadCollection<object> Properties { get; }
        bool IsCollapsedOrWarningVisible { get; }
        bool IsCollapsedOrWarningInvisible { get; }

        event Action IsWarningMessageInvisibleChanged;
    }
}
