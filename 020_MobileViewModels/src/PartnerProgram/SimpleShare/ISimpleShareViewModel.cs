/*
 * Describes a full-screen, navigable share screen that shows a link, offers share and copy
 * commands and links to the terms.
 */
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Hyperlink;

namespace Mobile.ViewModels.PartnerProgram.SimpleShare
{
    public interface ISimpleShareViewModel : IFullScreenViewModel, INavigatableViewModel
    {
        string Link { get; }

        IMobileCommand ShareCommand { get; }

        IMobileCommand CopyCommand { get; }

        IHyperlinkViewModel TermsHyperlinkViewModel { get; }
    }
}
