/*
 * Exposes a referral link with share and copy commands, a terms hyperlink and a visibility flag,
 * and is disposable.
 */
using System;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Hyperlink;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IReferralShareLinkViewModel : IDisposable
    {
        string Link { get; }

        IMobileCommand ShareCommand { get; }

        IMobileCommand CopyCommand { get; }

        bool IsVisible { get; }

        IHyperlinkViewModel TermsHyperlinkViewModel { get; }
    }
}
