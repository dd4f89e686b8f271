/*
 * Shows the review prompt by building a view model from the given parameters through the injected
 * factory and pushing it onto the navigation stack.
 */
using Core.Container;
using Mobile.Domain.PromptReview;
using Mobile.Droid.ViewModels.PromptReview;
using Mobile.Infrastructure.PromptReview;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.Infrastructure.PromptReview
{
    public class DroidPromptReviewDialogService : IPromptReviewDialogService
    {
        private readonly INavigationService _navigationService;
        private readonly IFactory<PromptReviewParameters, IPromptReviewViewModel> _promptReviewViewModelFactory;

        public DroidPromptReviewDialogService(INavigationService navigationService,
            IFactory<PromptReviewParameters, IPromptReviewViewModel> promptReviewViewModelFactory)
        {
            _navigationService = navigationService;
            _promptReviewViewModelFactory = promptReviewViewModelFactory;
        }

        /// <summary>
        /// Each call creates and pushes a new view model instance built from the parameters passed
        /// to that call.
        /// </summary>
        public void Show(PromptReviewParameters promptReviewParameters)
        {
            var promptReviewViewModel = _promptReviewViewModelFactory.Create(promptReviewParameters);
            _navigationService.Push(promptReviewViewModel);
        }
    }
}
