/*
 * Runs one check when the agreement repository's readiness changes, when an agreement is
 * confirmed, and once at construction. The check waits for the repository to be ready. It then
 * pushes EulaViewModel only if the EULA is still awaiting confirmation and no IEulaViewModel is
 * already on the back stack. Each trigger calls Start on a singular async operation, whose own
 * rules decide what happens to a run still in progress.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.AgreementConfirmation;
using Common.Domain.Async;
using Common.Domain.Extensions;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.AgreementConfirmation;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    /// <summary>
    /// Pushes the EULA screen once the agreement list is loaded and still holds the EULA, unless
    /// the screen is already on the back stack. The screen closes itself after the confirmation.
    /// </summary>
    public sealed class DroidEulaConfirmationService : IEulaConfirmationService
    {
        private readonly IAgreementConfirmationRepository _agreementConfirmationRepository;
        private readonly INavigationService _navigationService;
        private readonly IDroidIBackStackInformationService _backStackInformationService;
        /// <summary>
        /// Wraps ShowEulaIfNeeded; the token that ShowEulaIfNeeded checks comes from this
        /// operation.
        /// </summary>
        private readonly ISingularAsyncOperation _showEulaIfNeededOperation;

        public DroidEulaConfirmationService(
            IAgreementConfirmationRepository agreementConfirmationRepository,
            INavigationService navigationService,
            IDroidIBackStackInformationService backStackInformationService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _agreementConfirmationRepository = agreementConfirmationRepository;
            _navigationService = navigationService;
            _backStackInformationService = backStackInformationService;
            _showEulaIfNeededOperation = singularAsyncOperationFactory.Create(ShowEulaIfNeeded);

            _agreementConfirmationRepository.IsReadyChanged += RestartOperation;
            _agreementConfirmationRepository.Confirmed += RestartOperation;
            // Runs once now, so a repository that is already ready is checked without waiting for
            // an event.
            RestartOperation();
        }

        private async Task ShowEulaIfNeeded(IPublicCancellationToken cancellationToken)
        {
            await _agreementConfirmationRepository.ReadyAsync(cancellationToken);

            // Cancellation is checked again after the await. The back-stack test keeps a trigger
            // that fires while the EULA screen is open from pushing a second one.
            if (cancellationToken.IsCanceled ||
                !_agreementConfirmationRepository.GetAgreementsForConfirmation().Contains(AgreementType.CTraderEula) ||
                _backStackInformationService.ContainsAnyAssignableType(typeof(IEulaViewModel)))
            {
                return;
            }

            _navigationService.Push(typeof(EulaViewModel));
        }

        private void RestartOperation() => _showEulaIfNeededOperation.Start();

        /// <summary>
        /// Unsubscribes before disposing the operation, so no event can start it after disposal.
        /// </summary>
        public void Dispose()
        {
            _agreementConfirmationRepository.IsReadyChanged -= RestartOperation;
            _agreementConfirmationRepository.Confirmed -= RestartOperation;
            _showEulaIfNeededOperation.Dispose();
        }
    }
}
