/*
 * Full-screen, navigable account activation page composed of details, questionnaire and final
 * section view models. It has a separate ActivateAccountCommand and a ContinueOrActivateCommand;
 * the latter exposes its own text and color for the view to bind.
 */
using System;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Kyc
{
    public interface IActivateAccountViewModel : IDisposable, IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider, ITitleProvider, IPageViewModelShownInCurrentApp
    {
        string TitleText { get; }

        Mobile.ViewModels.Kyc.Sections.IEditableKycSectionViewModel DetailsSectionViewModel { get; }

        Sections.Final.IFinalSectionViewModel FinalSectionViewModel { get; }

        Sections.Questionnaire.IQuestionnaireSectionViewModel QuestionnaireSectionViewModel { get; }

        IMobileCommand ActivateAccountCommand { get; }

        IMobileCommand ContinueOrActivateCommand { get; }

        string ContinueOrActivateCommandText { get; }

        Color ContinueOrActivateCommandColor { get; }
    }
}
